/*
 * Carries an override result's bonus rates and amounts on top of the OverrideResult base. It adds
 * value equality that rounds every decimal to two places before comparing, and a hash code built
 * from the same rounded values so that equal objects hash alike. Clone builds an independent copy
 * of both base and bonus data.
 */
using System;
using System.Linq;

namespace BridaVan.DTO.Models.Overrides
{
    public class BonusOverrideResult : OverrideResult, ICloneable, IEquatable<BonusOverrideResult>
    {
        public decimal ProductBonusRate { get; set; }
        public decimal CarrierBonusRate { get; set; }
        public decimal CarrierBonusAssumptionRate { get; set; }
        public decimal ExpectedBonusOverrideAmount { get; set; }
        public decimal ExpectedBonusOverrideCalcRate { get; set; }
        public decimal AppliedCarrierBonusRate { get; set; }
        /// <summary>
        /// Computed on each read and not stored, with the rate taken as a percentage: a rate of 2.5
        /// on a premium of 1000 gives 2.5 * 0.01 * 1000 = 25.
        /// </summary>
        public decimal AppliedCarrierBonusAmount => AppliedCarrierBonusRate * .01m * Premium;

        public bool Equals(BonusOverrideResult other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Values are rounded to two decimals before comparing, so 1.234 and 1.231 both become
            // 1.23 and count as equal.
            return
                base.Equals(other)
                && Math.Round(ProductBonusRate, 2) == Math.Round(other.ProductBonusRate, 2)
                && Math.Round(CarrierBonusAssumptionRate, 2) == Math.Round(other.CarrierBonusAssumptionRate, 2)
                && Math.Round(CarrierBonusRate, 2) == Math.Round(other.CarrierBonusRate, 2)
                && Math.Round(ExpectedBonusOverrideAmount, 2) == Math.Round(other.ExpectedBonusOverrideAmount, 2)
                && Math.Round(ExpectedBonusOverrideCalcRate, 2) == Math.Round(other.ExpectedBonusOverrideCalcRate, 2)
                && Math.Round(AppliedCarrierBonusRate, 2) == Math.Round(other.AppliedCarrierBonusRate, 2)
                && Math.Round(AppliedCarrierBonusAmount, 2) == Math.Round(other.AppliedCarrierBonusAmount, 2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact type match is required here rather than an `is` test. A derived instance
            // therefore never equals a plain BonusOverrideResult, even when their values match.
            if (obj.GetType() != GetType())
                return false;

            return Equals((BonusOverrideResult)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-397 and XOR steps wrap on overflow instead of
            // throwing if checked arithmetic is enabled.
            unchecked
            {
                // Each field is rounded exactly as in Equals, so objects that compare equal also
                // produce the same hash.
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(ProductBonusRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(CarrierBonusAssumptionRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(CarrierBonusRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(ExpectedBonusOverrideAmount, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(ExpectedBonusOverrideCalcRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(AppliedCarrierBonusRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(AppliedCarrierBonusAmount, 2).GetHashCode();

                return hashCode;
            }
        }

        public object Clone()
        {
            // Producers are copied through their own Clone, and Errors goes into a new list so the
            // copy's list can change independently. Non-string override values are unboxed as
            // decimal. AppliedCarrierBonusAmount is not assigned because the clone derives it from
            // its copied rate and premium.
            return new BonusOverrideResult
            {
                PaidProducer = PaidProducer?.Clone() as PaidProducer,
                OverrideProducer = OverrideProducer?.Clone() as HierarchyLevel,
                OverrideType = new string(OverrideType),
                OverrideTypeValue = OverrideTypeValue == null ? null : OverrideTypeValue is string ? (object)new string(OverrideTypeValue) : (decimal)OverrideTypeValue,
                AdjustedOverrideTypeValue = AdjustedOverrideTypeValue == null ? null : AdjustedOverrideTypeValue is string ? (object)new string(AdjustedOverrideTypeValue) : (decimal)AdjustedOverrideTypeValue,
                BrokersRate = BrokersRate,
                StreetRate = StreetRate,
                ContractedRate = ContractedRate,
                AvailableProductCommission = AvailableProductCommission,
                OverrideCalcRate = OverrideCalcRate,
                Premium = Premium,
                OverrideAmount = OverrideAmount,
                Formula = new string(Formula),
                Errors = Errors?.ToList(),
                ProductBonusRate = ProductBonusRate,
                CarrierBonusRate = CarrierBonusRate,
                CarrierBonusAssumptionRate = CarrierBonusAssumptionRate,
                ExpectedBonusOverrideAmount = ExpectedBonusOverrideAmount,
                ExpectedBonusOverrideCalcRate = ExpectedBonusOverrideCalcRate,
                AppliedCarrierBonusRate = AppliedCarrierBonusRate
            };
        }
    }
}
