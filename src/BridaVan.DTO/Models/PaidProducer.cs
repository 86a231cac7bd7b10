/*
 * Extends Producer with one paid commission line: a source row id, statement date, payment basis,
 * stated commission rate, commission amount and level. Equality is by value and tolerant: blank
 * strings match each other, nulls count as zero, and money and rate values are compared after
 * rounding to two decimals. GetHashCode applies the same rules so equal instances hash alike.
 * Clone builds a new instance with every field listed explicitly, the inherited Producer ones
 * included.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BridaVan.DTO.Models
{
    public class PaidProducer : Producer, ICloneable, IEquatable<PaidProducer>
    {
        public string NativeTableID { get; set; }
        public DateTime? StatementDate { get; set; }

        [Column(TypeName = "decimal(12,4)")]
        public decimal? PaymentBasisAmt { get; set; }

        [Column(TypeName = "decimal(11,7)")]
        public decimal? CommissionRate { get; set; }

        /// <summary>
        /// Derives the percentage from the amounts instead of reading CommissionRate. It is null if
        /// either input is null, and 0 when the basis is 0 so nothing divides by zero. Otherwise it
        /// is amount ÷ basis × 100 rounded to 12 places, e.g. 25 on a basis of 1000 gives 2.5.
        /// </summary>
        public decimal? CommissionRateCalculated => CommissionAmount == null || PaymentBasisAmt == null ? null : (PaymentBasisAmt == 0 ? 0 : Math.Round((CommissionAmount.Value / PaymentBasisAmt.Value) * 100, 12));

        [Column(TypeName = "decimal(12,4)")]
        public decimal? CommissionAmount { get; set; }

        public string Level { get; set; }

        public bool Equals(PaidProducer other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Math.Round here uses banker's rounding, so 1.005 equals 1.00 while 1.015 rounds to
            // 1.02, and null and 0 compare alike. The Producer part is compared last through the
            // base class.
            return ((string.IsNullOrWhiteSpace(NativeTableID) && string.IsNullOrWhiteSpace(other.NativeTableID))
                    || string.Equals(NativeTableID, other.NativeTableID))
                && StatementDate.Equals(other.StatementDate)
                && Math.Round(PaymentBasisAmt ?? 0, 2) == Math.Round(other.PaymentBasisAmt ?? 0, 2)
                && Math.Round(CommissionRate ?? 0, 2) == Math.Round(other.CommissionRate ?? 0, 2)
                && Math.Round(CommissionAmount ?? 0, 2) == Math.Round(other.CommissionAmount ?? 0, 2)
                && ((string.IsNullOrWhiteSpace(Level) && string.IsNullOrWhiteSpace(other.Level))
                    || string.Equals(Level, other.Level))
                && base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an instance of a derived type never equals a plain
            // PaidProducer, even with the same values.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((PaidProducer)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Blank ids hash to 0, matching Equals treating all blank ids as equal; each later
                // field is folded in by multiplying by 397 and XOR-ing.
                var hashCode = (!string.IsNullOrWhiteSpace(NativeTableID) ? NativeTableID.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ StatementDate.GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(PaymentBasisAmt ?? 0, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(CommissionRate ?? 0, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(CommissionAmount ?? 0, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(Level) ? Level.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ base.GetHashCode();
                return hashCode;
            }
        }

        public object Clone()
        {
            // Properties not named here keep the constructor's defaults, so a new property must be
            // added to this list to carry over into the clone.
            return new PaidProducer()
            {
                NativeTableID = new string(NativeTableID),
                StatementDate = this.StatementDate,
                PaymentBasisAmt = this.PaymentBasisAmt,
                CommissionRate = this.CommissionRate,
                CommissionAmount = this.CommissionAmount,
                Level = this.Level,
                ProducerId = new string(ProducerId),
                AlternateProducerId = new string(AlternateProducerId),
                FullName = new string(FullName),
                CarrierContractName = new string(CarrierContractName),
                AgencyName = new string(AgencyName),
                AgentName = new string(AgentName),
                ContactNumber = new string(ContactNumber),
                BrokerDealer = new string(BrokerDealer),
                RIA = new string(RIA),
                PrimaryWholesalerName = new string(PrimaryWholesalerName),
                LAMName = new string(LAMName),
                OwnerName = new string(OwnerName),
                CarrierContractID = CarrierContractID,
                CarrierContractDetailID = CarrierContractDetailID,
                AccountOrContactID = AccountOrContactID,
                IsWritingAgent = IsWritingAgent
            };
        }
    }
}
