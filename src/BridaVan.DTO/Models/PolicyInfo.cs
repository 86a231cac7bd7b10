using System;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

namespace BridaVan.DTO.Models
{
    /// <summary>
    /// Equality ignores CarrierName, OriginCarrierName, CarrierAccountId and InternalProductId, so
    /// two policies that differ only there compare equal.
    /// </summary>
    public class PolicyInfo : IEquatable<PolicyInfo>
    {
        /// <summary>
        /// Errors starts as an empty list so callers can add to it at once. The setter can still
        /// assign null, which Equals allows for.
        /// </summary>
        public PolicyInfo()
        {
            Errors = new List<Error>();
        }

        public Producer WritingAgent { get; set; }
        public List<HierarchyLevel> HierarchyLevels { get; set; } = new List<HierarchyLevel>();
        /// <summary>
        /// Skips levels whose agency is "Example Agency Group" and takes the contract name at the
        /// lowest Depth. OrderBy is stable, so on equal depths the earlier list entry wins. It is
        /// null when the list is null or every level is filtered out, and it is recomputed on each
        /// read.
        /// </summary>
        public string TopUpline => HierarchyLevels?.Where(hierarchyLevel => hierarchyLevel.AgencyName != "Example Agency Group")
            .OrderBy(x => x.Depth)
            .Select(hierarchyLevel => hierarchyLevel.ContractName)
            .FirstOrDefault();
        /// <summary>
        /// Uses the same filter and order as TopUpline, so both name the same hierarchy level.
        /// </summary>
        public string TopUplineAgency => HierarchyLevels?.Where(hierarchyLevel => hierarchyLevel.AgencyName != "Example Agency Group")
            .OrderBy(x => x.Depth)
            .Select(hierarchyLevel => hierarchyLevel.AgencyName)
            .FirstOrDefault();
        public bool PolicyHasBeenEdited { get; set; }
        public bool CarrierUpdateReceived { get; set; }

        public string PolNumber { get; set; }
        public string CarrierName { get; set; }
        public string OriginCarrierName { get; set; }
        public Guid? CarrierAccountId { get; set; }
        public string LineOfBusiness { get; set; }
        public string ProductCode { get; set; }
        public string PlanName { get; set; }
        public string Jurisdiction { get; set; }
        public string NormalizedJurisdiction { get; set; }
        public DateTime? SignedDate { get; set; }
        public DateTime? HOReceiptDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? HierarchyMatchDate { get; set; }
        public string ClientFullName { get; set; }
        public int? InsuredAge { get; set; }
        public string CommissionOption { get; set; }
        public Guid? InternalProductId { get; set; }
        public string InternalProductName { get; set; }

        /// <summary>
        /// decimal(11,4) allows seven digits before the point and four after, e.g. 50.1234.
        /// </summary>
        [Column(TypeName = "decimal(11,4)")]
        public decimal? SplitPercent { get; set; }
        public string BillMode { get; set; }
        public List<Error> Errors { get; set; }

        public bool Equals(PolicyInfo other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Errors and HierarchyLevels must match item by item in the same order. A null list
            // equals only null, so an empty list and a null list differ.
            return Equals(WritingAgent, other.WritingAgent)
                && string.Equals(PolNumber, other.PolNumber)
                && string.Equals(LineOfBusiness, other.LineOfBusiness)
                && string.Equals(ProductCode, other.ProductCode)
                && string.Equals(PlanName, other.PlanName)
                && string.Equals(Jurisdiction, other.Jurisdiction)
                && string.Equals(NormalizedJurisdiction, other.NormalizedJurisdiction)
                && SignedDate.Equals(other.SignedDate)
                && HOReceiptDate.Equals(other.HOReceiptDate)
                && IssueDate.Equals(other.IssueDate)
                && HierarchyMatchDate.Equals(other.HierarchyMatchDate)
                && string.Equals(ClientFullName, other.ClientFullName)
                && InsuredAge == other.InsuredAge
                && string.Equals(CommissionOption, other.CommissionOption)
                && string.Equals(InternalProductName, other.InternalProductName)
                && SplitPercent == other.SplitPercent
                && string.Equals(BillMode, other.BillMode)
                && string.Equals(TopUpline, other.TopUpline)
                && string.Equals(TopUplineAgency, other.TopUplineAgency)
                && PolicyHasBeenEdited == other.PolicyHasBeenEdited
                && CarrierUpdateReceived == other.CarrierUpdateReceived
                && ((Errors == null && other.Errors == null) || (Errors != null && other.Errors != null && Errors.SequenceEqual(other.Errors)))
                && ((HierarchyLevels == null && other.HierarchyLevels == null) || (HierarchyLevels != null && other.HierarchyLevels != null && HierarchyLevels.SequenceEqual(other.HierarchyLevels)));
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
            // The exact type check keeps a derived instance from ever equalling a plain
            // PolicyInfo.
            return obj.GetType() == this.GetType() && Equals((PolicyInfo)obj);
        }

        /// <summary>
        /// Lists add only their counts, so policies that Equals treats as equal always hash alike.
        /// Fields left out of the hash only add collisions.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (WritingAgent != null ? WritingAgent.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (HierarchyLevels != null ? HierarchyLevels.Count : 0);
                hashCode = (hashCode * 397) ^ (PolNumber != null ? PolNumber.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LineOfBusiness != null ? LineOfBusiness.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ProductCode != null ? ProductCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PlanName != null ? PlanName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Jurisdiction != null ? Jurisdiction.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (NormalizedJurisdiction != null ? NormalizedJurisdiction.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ SignedDate.GetHashCode();
                hashCode = (hashCode * 397) ^ HOReceiptDate.GetHashCode();
                hashCode = (hashCode * 397) ^ IssueDate.GetHashCode();
                hashCode = (hashCode * 397) ^ HierarchyMatchDate.GetHashCode();
                hashCode = (hashCode * 397) ^ (ClientFullName != null ? ClientFullName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ InsuredAge.GetHashCode();
                hashCode = (hashCode * 397) ^ (CommissionOption != null ? CommissionOption.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (InternalProductName != null ? InternalProductName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ SplitPercent.GetHashCode();
                hashCode = (hashCode * 397) ^ (BillMode != null ? BillMode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TopUpline != null ? TopUpline.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TopUplineAgency != null ? TopUplineAgency.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Errors != null ? Errors.Count : 0);
                return hashCode;
            }
        }
    }
}
