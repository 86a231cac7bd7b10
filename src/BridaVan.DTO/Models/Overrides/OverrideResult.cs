/*
 * Holds one override calculation result and gives it value equality. Equals compares the producer
 * by CarrierContractDetailID, the decimal amounts after rounding to two places, the two dynamic
 * type values as numbers or as strings, and the Errors list in order; PaidProducer takes no part.
 * GetHashCode hashes the same rounded and normalized values, so results that Equals matches also
 * hash alike. Clone builds a new instance with a new Errors list and copied values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVan.DTO.Models.Overrides
{
    public class OverrideResult : ICloneable, IEquatable<OverrideResult>
    {
        public PaidProducer PaidProducer { get; set; }
        public HierarchyLevel OverrideProducer { get; set; }

        public string OverrideType { get; set; }
        /// <summary>
        /// Expected to hold either a built-in number or a string. Numbers compare and hash by their
        /// decimal value, so an int 5 and a double 5.0 match.
        /// </summary>
        public dynamic OverrideTypeValue { get; set; }
        public dynamic AdjustedOverrideTypeValue { get; set; }
        public decimal BrokersRate { get; set; }
        public decimal StreetRate { get; set; }
        public decimal ContractedRate { get; set; }
        public decimal AvailableProductCommission { get; set; }
        public decimal OverrideCalcRate { get; set; }
        public decimal Premium { get; set; }
        public decimal OverrideAmount { get; set; }
        public string Formula { get; set; }
        /// <summary>
        /// Compared in order, so the same messages in a different order make two results unequal. A
        /// null list never equals a non-null one, even an empty one.
        /// </summary>
        public List<string> Errors { get; set; }
        public bool Equals(OverrideResult other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Both null match, and two numbers match on decimal value. Two strings match on
            // ordinal content. Any mix, such as a number against a string, or a value of another
            // type, counts as different.
            bool sameOverrideTypeValue;
            if (OverrideTypeValue == null && other.OverrideTypeValue == null)
            {
                sameOverrideTypeValue = true;
            }
            else if (OverrideTypeValue != null && IsNumber(OverrideTypeValue) && other.OverrideTypeValue != null && IsNumber(other.OverrideTypeValue))
            {
                sameOverrideTypeValue = (decimal)OverrideTypeValue == (decimal)other.OverrideTypeValue;
            }
            else if (OverrideTypeValue != null && OverrideTypeValue is string && other.OverrideTypeValue != null && other.OverrideTypeValue is string)
            {
                sameOverrideTypeValue = string.Equals(OverrideTypeValue, other.OverrideTypeValue);
            }
            else
            {
                sameOverrideTypeValue = false;
            }

            bool sameAdjustedOverrideTypeValue;
            if (AdjustedOverrideTypeValue == null && other.AdjustedOverrideTypeValue == null)
            {
                sameAdjustedOverrideTypeValue = true;
            }
            else if (AdjustedOverrideTypeValue != null && IsNumber(AdjustedOverrideTypeValue) && other.AdjustedOverrideTypeValue != null && IsNumber(other.AdjustedOverrideTypeValue))
            {
                sameAdjustedOverrideTypeValue = (decimal)AdjustedOverrideTypeValue == (decimal)other.AdjustedOverrideTypeValue;
            }
            else if (AdjustedOverrideTypeValue != null && AdjustedOverrideTypeValue is string && other.AdjustedOverrideTypeValue != null && other.AdjustedOverrideTypeValue is string)
            {
                sameAdjustedOverrideTypeValue = string.Equals(AdjustedOverrideTypeValue, other.AdjustedOverrideTypeValue);
            }
            else
            {
                sameAdjustedOverrideTypeValue = false;
            }

            //compare by id!
            var sameOverrideProducer = OverrideProducer?.CarrierContractDetailID == other.OverrideProducer?.CarrierContractDetailID;
            // Null, empty and whitespace-only types count as the same, so a clone whose null
            // became an empty string still matches. Otherwise the comparison is ordinal and
            // case-sensitive.
            var sameOverrideType = (string.IsNullOrWhiteSpace(OverrideType) && string.IsNullOrWhiteSpace(other.OverrideType)) || string.Equals(OverrideType, other.OverrideType);
            // Rounding applies only to the comparison; the stored values keep full precision.
            // Math.Round defaults to banker's rounding: 0.104 and 0.1049 both become 0.10 and
            // match, and 0.125 becomes 0.12, not 0.13.
            var sameBrokersRate = Math.Round(BrokersRate, 2) == Math.Round(other.BrokersRate, 2);
            var sameStreetRate = Math.Round(StreetRate, 2) == Math.Round(other.StreetRate, 2);
            var sameContractedRate = Math.Round(ContractedRate, 2) == Math.Round(other.ContractedRate, 2);
            var sameAvailableProductCommission = Math.Round(AvailableProductCommission,2) ==
                                                 Math.Round(other.AvailableProductCommission,2);
            var sameOverrideCalcRate = Math.Round(OverrideCalcRate, 2) == Math.Round(other.OverrideCalcRate, 2);
            var samePremium = Math.Round(Premium, 2) == Math.Round(other.Premium, 2);
            var sameOverrideAmount = Math.Round(OverrideAmount, 2) == Math.Round(other.OverrideAmount, 2);
            var sameFormula = (string.IsNullOrWhiteSpace(Formula) && string.IsNullOrWhiteSpace(other.Formula)) || string.Equals(Formula, other.Formula);
            bool sameErrors;
            // Both null counts as equal. Otherwise both lists must exist and hold the same strings
            // in the same order.
            if (Errors == null && other.Errors == null)
            {
                sameErrors = true;
            }
            else 
                sameErrors =(Errors != null && other.Errors != null && Errors.SequenceEqual(other.Errors));
            return sameOverrideTypeValue &&
                   sameAdjustedOverrideTypeValue &&
                   sameOverrideProducer &&
                   sameOverrideType &&
                   sameBrokersRate &&
                   sameStreetRate &&
                   sameContractedRate &&
                   sameAvailableProductCommission&&
                   sameOverrideCalcRate &&
                   samePremium &&
                   sameOverrideAmount &&
                   sameFormula &&
                   sameErrors; 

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

            // The exact type check means a subclass instance never equals a plain OverrideResult,
            // even when every field matches.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((OverrideResult)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 steps wrap on overflow instead of throwing when
            // the project checks arithmetic.
            unchecked
            {
                var hashCode = (OverrideProducer?.CarrierContractDetailID).GetHashCode();
                // Blank types hash as 0 to agree with Equals treating null, empty and whitespace
                // alike.
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(OverrideType) ? OverrideType.GetHashCode() : 0);
                // Numbers hash through their decimal value, so an int 5 and a decimal 5.0m, which
                // Equals matches, give the same hash.
                hashCode = (hashCode * 397) ^ (OverrideTypeValue != null ? (IsNumber(OverrideTypeValue) ? ((decimal)OverrideTypeValue).GetHashCode() : OverrideTypeValue.GetHashCode()) : 0);
                hashCode = (hashCode * 397) ^ (AdjustedOverrideTypeValue != null ? (IsNumber(AdjustedOverrideTypeValue) ? ((decimal)AdjustedOverrideTypeValue).GetHashCode() : AdjustedOverrideTypeValue.GetHashCode()) : 0);
                // Hashes the rounded value, matching the two-place comparison in Equals.
                hashCode = (hashCode * 397) ^ Math.Round(BrokersRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(StreetRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(ContractedRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(AvailableProductCommission, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(OverrideCalcRate, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(Premium, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ Math.Round(OverrideAmount, 2).GetHashCode();
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(Formula) ? Formula.GetHashCode() : 0);
                // Only the error count is hashed. Lists that Equals matches always have the same
                // count, so this stays consistent with the in-order comparison.
                hashCode = (hashCode * 397) ^ (Errors != null ? Errors.Count : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// The is tests check the runtime type of the dynamic value. A char, an enum or a string of
        /// digits is not a number here.
        /// </summary>
        public static bool IsNumber(dynamic value)
        {
            return value is sbyte
                   || value is byte
                   || value is short
                   || value is ushort
                   || value is int
                   || value is uint
                   || value is long
                   || value is ulong
                   || value is float
                   || value is double
                   || value is decimal;
        }


        /// <summary>
        /// string.Concat turns a null OverrideType or Formula into an empty string, which Equals
        /// still treats as the same. Numeric type values are stored back as decimal, so they lose
        /// their original numeric type but compare and hash the same. Errors gets a new list with
        /// the same strings, and both producers are copied through their own Clone methods.
        /// </summary>
        public object Clone()
        {
            return new OverrideResult()
            {
                PaidProducer = PaidProducer?.Clone() as PaidProducer,
                OverrideProducer = OverrideProducer?.Clone() as HierarchyLevel,
                OverrideType = string.Concat(OverrideType),
                OverrideTypeValue = OverrideTypeValue != null
                    ? !(OverrideTypeValue is string)
                        ? (object)(decimal)OverrideTypeValue
                        : new string(OverrideTypeValue)
                    : null,
                AdjustedOverrideTypeValue = AdjustedOverrideTypeValue != null
                    ? !(AdjustedOverrideTypeValue is string)
                        ? (object)(decimal)AdjustedOverrideTypeValue
                        : new string(AdjustedOverrideTypeValue)
                    : null,
                BrokersRate = BrokersRate,
                StreetRate = StreetRate,
                ContractedRate = ContractedRate,
                AvailableProductCommission = AvailableProductCommission,
                OverrideCalcRate = OverrideCalcRate,
                Premium = Premium,
                OverrideAmount = OverrideAmount,
                Formula = string.Concat(Formula),
                Errors = Errors?.ToList(),
            };
        }
    }
}
