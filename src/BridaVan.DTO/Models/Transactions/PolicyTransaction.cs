/*
 * Represents one policy transaction: identifiers, amounts and rates, commission rows, hierarchy
 * levels and an error list, plus values derived from these on each read. Equals treats two
 * instances as the same when their ids, revision, type, date, text fields, status and lists match,
 * with the lists compared in order and amounts rounded to two places. GetHashCode mixes a subset
 * of those fields under the same rounding and blank-text rules, so instances that Equals accepts
 * share a hash. ShallowEquals is a narrower check on commission rows, duration and amounts only.
 * Clone builds a new instance with new lists, cloning each commission row and sharing the elements
 * of the other lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using BridaVan.Workflows;
using Newtonsoft.Json;

namespace BridaVan.DTO.Models.Transactions
{
    public class PolicyTransaction : ICloneable, IEquatable<PolicyTransaction>
    {
        /// <summary>
        /// Errors starts as an empty list, so a new instance reports SeverityLevel None and matches
        /// another new instance on errors. Callers may still assign null, which Equals treats as
        /// different from an empty list.
        /// </summary>
        public PolicyTransaction()
        {
            Errors = new List<Error>();
        }

        public Guid ProducerCommissionId { get; set; }
        /// <summary>
        /// A read-only alias of PolicyTransactionId, written as "id" by both System.Text.Json and
        /// Newtonsoft.Json. With no setter, its value always follows PolicyTransactionId.
        /// </summary>
        [JsonPropertyName("id")]
        [JsonProperty(PropertyName = "id")]
        public Guid Id => PolicyTransactionId;
        public Guid PolicyTransactionId { get; set; }
        public Guid? OriginalPolicyTransactionId { get; set; }
        public Guid? ModifiedPolicyTransactionId { get; set; }
        public int PolicyTransactionRevision { get; set; }

        public DateTime? OriginalPolicyTransactionDate { get; set; }

        /// <summary>
        /// Nullable backing field: the getter substitutes Original when nothing or null was set, so
        /// readers, Equals and Clone never see null, and an unset instance compares equal to one
        /// set to Original.
        /// </summary>
        private PolicyTransactionType? _transactionType;
        public PolicyTransactionType? TransactionType
        {
            get => _transactionType ?? PolicyTransactionType.Original;
            set => _transactionType = value;
        }

        public AdjustmentTransactionTrigger? AdjustmentTransactionTrigger { get; set; }

        public DateTime? TransactionDate { get; set; }

        public string? CommissionType { get; set; }

        public int? Duration { get; set; }
        public decimal? Premium { get; set; }

        public decimal? BonusAssumption { get; set; }
        public decimal? CurrentCarrierBonus { get; set; }
        public decimal? BonusRate { get; set; }

        public List<PaidProducer>? PaidProducers { get; set; }
        public List<CommissionTransaction>? CommissionTransactions { get; set; }
        public List<HierarchyLevel>? HierarchyLevels { get; set; }

        /// <summary>
        /// Built fresh on every read. It is null when CommissionTransactions is null; otherwise it
        /// holds the names of rows that are non-null, have a hierarchy level with a marketing
        /// agreement, and have a non-empty name, in row order with duplicates kept. Example: rows A
        /// (agreement, "X"), B (no hierarchy level) and C (agreement, "") give ["X"].
        /// </summary>
        public List<string>? AppliedMarketingAgreementsFriendlyName
        {
            get
            {
                return CommissionTransactions?
                    .Where(ct =>
                        ct != null 
                        && ct.HierarchyLevel?.MarketingAgreement != null 
                        && !string.IsNullOrEmpty(ct.AppliedMarketingAgreementFriendlyName)
                    )
                    .Select(ct => ct?.AppliedMarketingAgreementFriendlyName)
                    .ToList();
            }
        }

        public string? RateScheduleMatchMethod { get; set; }

        public decimal TotalAllInOR { get; set; }
        public decimal? TotalAllInORRate { get; set; }

        public decimal CurrentBonus { get; set; }
        public decimal CurrentBonusRate { get; set; }

        public decimal ExpectedBonus { get; set; }
        public decimal ExpectedBonusRate { get; set; }

        public decimal BIOverrideReceived { get; set; }
        public decimal? BIOverrideReceivedRate { get; set; }
        public string? Notes { get; set; }

        public List<Error>? Errors { get; set; }
        public ValidateOverrideCalculationsWorkflow.State Status { get; set; }

        public string? StatusCategory { get; set; }

        /// <summary>
        /// Both JSON libraries write this as the enum name rather than its number. It has no
        /// setter, so its value is always derived from Errors.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]

        public SeverityLevel SeverityLevel
        {
            get
            {
                // Returns the highest severity present, checking Error, then Warning, then Info. A
                // null or empty list, or one holding only other levels, gives None. Example:
                // errors [Info, Warning, Info] give Warning.
                if (Errors == null) return SeverityLevel.None;
                if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Error).ToList().Count > 0) return SeverityLevel.Error;
                if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Warning).ToList().Count > 0) return SeverityLevel.Warning;
                if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Info).ToList().Count > 0) return SeverityLevel.Info;
                return SeverityLevel.None;
            }
        }
        public List<string>? AvailableTriggers { get; set; }
        public List<string>? PreviousTriggers { get; set; }

        public bool HasBeenManuallyAdjusted { get; set; }

        public DateTime? TPRDate { get; set; }

        /// <summary>
        /// Value equality paired with GetHashCode, returning false at the first difference.
        /// ProducerCommissionId, OriginalPolicyTransactionId, OriginalPolicyTransactionDate,
        /// AdjustmentTransactionTrigger, Notes, StatusCategory, both trigger lists,
        /// HasBeenManuallyAdjusted and TPRDate are not compared, so records that differ only in
        /// those fields are equal.
        /// </summary>
        public bool Equals(PolicyTransaction? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Each list must be null on both sides, or hold the same elements in the same order by
            // the elements' own Equals. Null and an empty list count as different, and so do [a,
            // b] and [b, a].
            if ((PaidProducers is null && other.PaidProducers is not null) || (PaidProducers is not null && other.PaidProducers is null) || (PaidProducers is not null && other.PaidProducers is not null && !PaidProducers.SequenceEqual(other.PaidProducers))) return false;
            if ((CommissionTransactions is null && other.CommissionTransactions is not null) || (CommissionTransactions is not null && other.CommissionTransactions is null) || (CommissionTransactions is not null && other.CommissionTransactions is not null && !CommissionTransactions.SequenceEqual(other.CommissionTransactions))) return false;

            if (!PolicyTransactionId.Equals(other.PolicyTransactionId)) return false;

            if (!ModifiedPolicyTransactionId.Equals(other.ModifiedPolicyTransactionId)) return false;
            if (!PolicyTransactionRevision.Equals(other.PolicyTransactionRevision)) return false;
            if (TransactionType != other.TransactionType) return false;
            if (!TransactionDate.Equals(other.TransactionDate)) return false;
            // Text is compared only when at least one side has non-blank content, so null, empty
            // and whitespace-only values all match each other. Otherwise the comparison is ordinal
            // and case-sensitive, so "Base" differs from "base".
            if (!string.IsNullOrWhiteSpace(CommissionType) || !string.IsNullOrWhiteSpace(other.CommissionType))
            {
                if (!string.Equals(CommissionType, other.CommissionType)) return false;
            }

            if (Duration != other.Duration) return false;
            #region Compare amounts rounded to two decimal places
            // Nullable amounts count as 0, and each side is rounded to two places with
            // Math.Round's default banker's rounding before comparing. Example: 10.004 and 10.001
            // both become 10.00 and match; 0.125 rounds to 0.12 but 0.135 rounds to 0.14; null
            // matches 0.003.
            if (Math.Round(Premium ?? 0, 2) != Math.Round(other.Premium ?? 0, 2)) return false;
            if (Math.Round(BonusAssumption ?? 0, 2) != Math.Round(other.BonusAssumption ?? 0, 2)) return false;
            if (Math.Round(CurrentCarrierBonus ?? 0, 2) != Math.Round(other.CurrentCarrierBonus ?? 0, 2)) return false;
            if(Math.Round(BonusRate ?? 0, 2) != Math.Round(other.BonusRate ?? 0, 2)) return false;
            if(Math.Round(TotalAllInORRate ?? 0, 2) != Math.Round(other.TotalAllInORRate ?? 0, 2) || Math.Round(TotalAllInOR, 2) != Math.Round(other.TotalAllInOR, 2)) return false;
            if(Math.Round(BIOverrideReceivedRate ?? 0, 2) != Math.Round(other.BIOverrideReceivedRate ?? 0, 2) || Math.Round(BIOverrideReceived, 2) != Math.Round(other.BIOverrideReceived, 2)) return false;
            if(Math.Round(CurrentBonus, 2) != Math.Round(other.CurrentBonus, 2)) return false;
            if (Math.Round(CurrentBonusRate, 2) != Math.Round(other.CurrentBonusRate, 2)) return false;
            if (Math.Round(ExpectedBonus, 2) != Math.Round(other.ExpectedBonus, 2)) return false;
            if (Math.Round(ExpectedBonusRate, 2) != Math.Round(other.ExpectedBonusRate, 2)) return false;
			#endregion
            if ((HierarchyLevels is null && other.HierarchyLevels is not null) || (HierarchyLevels is not null && other.HierarchyLevels is null) || (HierarchyLevels is not null && other.HierarchyLevels is not null && !HierarchyLevels.SequenceEqual(other.HierarchyLevels))) return false; 
            // The same blank-matches-blank rule as for CommissionType applies here.
            if (!string.IsNullOrWhiteSpace(RateScheduleMatchMethod) || !string.IsNullOrWhiteSpace(other.RateScheduleMatchMethod))
            {
                if (!string.Equals(RateScheduleMatchMethod, other.RateScheduleMatchMethod)) return false;
            }

            if (Status != other.Status) return false;
            if ((Errors is null && other.Errors is not null) || (Errors is not null && other.Errors is null) || (Errors is not null && other.Errors is not null && !Errors.SequenceEqual(other.Errors))) return false;

            return true;
        }

        /// <summary>
        /// Requires exactly the same runtime type, so an instance of a derived class never equals a
        /// base-class instance even with identical values. It then defers to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((PolicyTransaction) obj);
        }

        /// <summary>
        /// Folds fields into one int by multiplying by 397 and XOR-ing, inside unchecked so
        /// overflow wraps even in a checked build. Lists contribute only their counts, amounts use
        /// the same null-as-0 and two-place rounding as Equals, and blank strings contribute 0, so
        /// any two instances that Equals accepts get the same hash. Errors, TransactionType, the
        /// revision and ModifiedPolicyTransactionId are compared but not hashed. Every input is
        /// mutable, so changing an instance after it is used as a hash set entry or dictionary key
        /// leaves it under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (PaidProducers is not null ? PaidProducers.Count : 0);
                hashCode = (hashCode*397) ^ PolicyTransactionId.GetHashCode();
                hashCode = (hashCode*397) ^ TransactionDate.GetHashCode();
                hashCode = (hashCode*397) ^ (!string.IsNullOrWhiteSpace(CommissionType) ? CommissionType.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Duration.GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(Premium ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(BonusAssumption ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(CurrentCarrierBonus ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(BonusRate ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(TotalAllInORRate ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(TotalAllInOR, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(BIOverrideReceivedRate ?? 0, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(BIOverrideReceived, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(CurrentBonus, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(CurrentBonusRate, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(ExpectedBonus, 2).GetHashCode();
                hashCode = (hashCode*397) ^ Math.Round(ExpectedBonusRate, 2).GetHashCode();
                hashCode = (hashCode*397) ^ (HierarchyLevels is not null ? HierarchyLevels.Count : 0);
                hashCode = (hashCode*397) ^ (CommissionTransactions is not null ? CommissionTransactions.Count : 0);
                hashCode = (hashCode*397) ^ (!string.IsNullOrWhiteSpace(RateScheduleMatchMethod) ? RateScheduleMatchMethod.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Status.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// A narrower comparison than Equals: only CommissionTransactions (same order, element
        /// Equals), Duration and the rounded amounts count. Records with different ids, dates,
        /// status, errors or other lists can still match. There is no matching hash, so it cannot
        /// back a hash set or dictionary.
        /// </summary>
        public bool ShallowEquals(PolicyTransaction other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            if ((CommissionTransactions is null && other.CommissionTransactions is not null) || (CommissionTransactions is not null && other.CommissionTransactions is null) || (CommissionTransactions is not null && other.CommissionTransactions is not null && !CommissionTransactions.SequenceEqual(other.CommissionTransactions))) return false;

            if (Duration != other.Duration) return false;
            #region Compare amounts rounded to two decimal places
            if (Math.Round(Premium ?? 0, 2) != Math.Round(other.Premium ?? 0, 2)) return false;
            if (Math.Round(BonusAssumption ?? 0, 2) != Math.Round(other.BonusAssumption ?? 0, 2)) return false;
            if(Math.Round(CurrentCarrierBonus ?? 0, 2) != Math.Round(other.CurrentCarrierBonus ?? 0, 2)) return false;
            if(Math.Round(BonusRate ?? 0, 2) != Math.Round(other.BonusRate ?? 0, 2)) return false;
            if(Math.Round(TotalAllInORRate ?? 0, 2) != Math.Round(other.TotalAllInORRate ?? 0, 2) || Math.Round(TotalAllInOR, 2) != Math.Round(other.TotalAllInOR, 2)) return false;
            if(Math.Round(CurrentBonus, 2) != Math.Round(other.CurrentBonus, 2)) return false;
            if (Math.Round(CurrentBonusRate, 2) != Math.Round(other.CurrentBonusRate, 2)) return false;
            if (Math.Round(ExpectedBonus, 2) != Math.Round(other.ExpectedBonus, 2)) return false;
            if (Math.Round(ExpectedBonusRate, 2) != Math.Round(other.ExpectedBonusRate, 2)) return false;
            if(Math.Round(BIOverrideReceivedRate ?? 0, 2) != Math.Round(other.BIOverrideReceivedRate ?? 0, 2)) return false;
            if(Math.Round(BIOverrideReceived, 2) != Math.Round(other.BIOverrideReceived, 2)) return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Copies every settable property into a new instance. Strings get new instances, and
        /// PaidProducers, HierarchyLevels, Errors and both trigger lists get new lists holding the
        /// same elements. Adding or removing items in the copy leaves the source alone, but editing
        /// a shared element shows in both. TransactionType copies the getter's value, so an unset
        /// source yields an explicit Original. Each commission row is cloned through its own Clone:
        /// null rows stay null, and a result that is not a CommissionTransaction becomes null.
        /// </summary>
        public object Clone()
        {
            return new PolicyTransaction
            {
                ProducerCommissionId = ProducerCommissionId,
                PolicyTransactionId = PolicyTransactionId,
                OriginalPolicyTransactionId = OriginalPolicyTransactionId,
                ModifiedPolicyTransactionId = ModifiedPolicyTransactionId,
                PolicyTransactionRevision = PolicyTransactionRevision,
                OriginalPolicyTransactionDate = OriginalPolicyTransactionDate,
                TransactionType = TransactionType,
                AdjustmentTransactionTrigger = AdjustmentTransactionTrigger,
                TransactionDate = TransactionDate,
                CommissionType = CommissionType is null ? null : new string(CommissionType),
                Duration = Duration,
                Premium = Premium,
                BonusAssumption = BonusAssumption,
                CurrentCarrierBonus = CurrentCarrierBonus,
                BonusRate = BonusRate,
                PaidProducers = (PaidProducers is not null) ? PaidProducers.ToList() : null,
                HierarchyLevels = (HierarchyLevels is not null) ? HierarchyLevels.ToList() : null,
                RateScheduleMatchMethod = RateScheduleMatchMethod is null ? null : new string(RateScheduleMatchMethod),
                TotalAllInOR = TotalAllInOR,
                TotalAllInORRate = TotalAllInORRate,
                CurrentBonus = CurrentBonus,
                CurrentBonusRate = CurrentBonusRate,
                ExpectedBonus = ExpectedBonus,
                ExpectedBonusRate = ExpectedBonusRate,
                BIOverrideReceived = BIOverrideReceived,
                BIOverrideReceivedRate = BIOverrideReceivedRate,
                Notes = Notes is null ? null : new string(Notes),
                Errors = (Errors is not null) ? Errors.ToList() : null,
                Status = Status,
                StatusCategory = StatusCategory is null ? null : new string(StatusCategory),
                AvailableTriggers = (AvailableTriggers is not null) ? AvailableTriggers.ToList() : null,
                PreviousTriggers = (PreviousTriggers is not null) ? PreviousTriggers.ToList() : null,
                HasBeenManuallyAdjusted = HasBeenManuallyAdjusted,
                TPRDate = TPRDate,
                CommissionTransactions = CommissionTransactions?.Select(ct => ct?.Clone() as CommissionTransaction).ToList(),
            };
        }
    }
}
