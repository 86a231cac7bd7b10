/*
 * Holds one hierarchy record as a flat set of nullable identifiers, names, a depth, a commission
 * rate, flags and an optional MarketingAgreement. Clone builds a separate instance with the same
 * values and hands the agreement to its own Clone. The two Equals overloads and GetHashCode give
 * the record value equality, so records can be compared or deduplicated in hashed collections.
 * Equality treats blank and null text alike and compares the commission rate only to two decimal
 * places, and the hash code follows the same rules so equal records hash alike.
 */
using System;
using BridaVan.DTO.Models;
using System.ComponentModel.DataAnnotations.Schema;

namespace BridaVan.DTO
{
    /// <summary>
    /// Implementing IEquatable&lt;HierarchyLevel&gt; means the default equality comparer used by
    /// Dictionary, HashSet and LINQ Distinct calls the typed Equals, paired with GetHashCode below.
    /// </summary>
    public class HierarchyLevel : ICloneable, IEquatable<HierarchyLevel>
    {
        public Guid? CarrierContractID { get; set; }
        public Guid? CarrierContractDetailID { get; set; }
        public Guid? AccountOrContactID { get; set; }
        public string ContactNumber { get; set; }
        public string ProducerId { get; set; }
        public string AgencyName { get; set; }
        public string AgentName { get; set; }
        public string ContractName { get; set; }
        public string BrokerDealer { get; set; }
        public string RIA { get; set; }
        public string PrimaryWholesalerName { get; set; }
        public string LAMName { get; set; }
        public string OwnerName { get; set; }
        public string Level { get; set; }
        public int? Depth { get; set; }
        /// <summary>
        /// The decimal(11,7) column keeps 7 fractional digits and at most 4 integer digits, so
        /// 1234.5678901 fits but 12345 does not; Equals and GetHashCode still look only at the
        /// value rounded to 2 places.
        /// </summary>
        [Column(TypeName = "decimal(11,7)")]
        public decimal? CommissionRate { get; set; }
        public MarketingAgreement MarketingAgreement { get; set; }
        public string WholesalerName { get; set; }
        public Guid? WholesalerId { get; set; }
        public Guid? TeamOwnerId { get; set; }
        public string TeamOwnerName { get; set; }
        public Guid? WholesalerAAM { get; set; }
        public Guid? AnnuityRelationshipManagerId { get; set; }
        public Guid? LifeRelationshipManagerId { get; set; }
        public Guid? LifeBusinessDevelopmentConsultantId { get; set; }
        public Guid? AnnuityBusinessDevelopmentConsultantId { get; set; }
        public bool? LNBProcessing { get; set; }
        public bool? ANBProcessing { get; set; }
        public int? IntegrityWholesaler { get; set; }
        public string IntegrityWholesalerValue { get; set; }
        public Guid? WholesalerLAM { get; set; }

        /// <summary>
        /// Returns a new HierarchyLevel with every property set from this one. GUIDs, numbers and
        /// flags are value types and are copied as values, and each string goes through new
        /// string(...). A null MarketingAgreement stays null through ?., while a present one is
        /// replaced by the result of its own Clone.
        /// </summary>
        public object Clone()
        {
            // Inside the object initializer, unqualified names on the right such as Depth or
            // LNBProcessing refer to this instance, so they copy the same values as the
            // this.-qualified ones.
            return new HierarchyLevel
            {
                CarrierContractID = this.CarrierContractID,
                CarrierContractDetailID = this.CarrierContractDetailID,
                AccountOrContactID = this.AccountOrContactID,
                ContactNumber = new string(this.ContactNumber),
                ProducerId = new string(this.ProducerId),
                AgencyName = new string(this.AgencyName),
                AgentName = new string(this.AgentName),
                ContractName = new string(this.ContractName),
                BrokerDealer = new string(this.BrokerDealer),
                RIA = new string(this.RIA),
                PrimaryWholesalerName = new string(this.PrimaryWholesalerName),
                LAMName = new string(this.LAMName),
                OwnerName = new string(this.OwnerName),
                Level = new string(this.Level),
                Depth = Depth,
                CommissionRate = this.CommissionRate,
                MarketingAgreement = this.MarketingAgreement?.Clone() as MarketingAgreement,
                WholesalerName = new string(this.WholesalerName),
                WholesalerId = this.WholesalerId,
                TeamOwnerId = this.TeamOwnerId,
                TeamOwnerName = new string(this.TeamOwnerName),
                WholesalerAAM = this.WholesalerAAM,
                AnnuityRelationshipManagerId = AnnuityRelationshipManagerId,
                LifeRelationshipManagerId = LifeRelationshipManagerId,
                LifeBusinessDevelopmentConsultantId = LifeBusinessDevelopmentConsultantId,
                AnnuityBusinessDevelopmentConsultantId = AnnuityBusinessDevelopmentConsultantId,
                LNBProcessing = LNBProcessing,
                ANBProcessing = ANBProcessing,
                IntegrityWholesaler = IntegrityWholesaler,
                IntegrityWholesalerValue = new string(IntegrityWholesalerValue),
                WholesalerLAM = WholesalerLAM
            };
        }

        /// <summary>
        /// Compares field by field and stops at the first mismatch; nullable GUIDs, Depth and flags
        /// must match exactly, with two nulls counting as equal. CommissionRate is rounded to 2
        /// places with Math.Round's default banker's rounding and null counts as 0: 0.125 and 0.12
        /// both become 0.12, 0.135 becomes 0.14, and null equals 0.004. MarketingAgreement goes
        /// through object.Equals, so its own override decides. IntegrityWholesalerValue is not
        /// compared, so records differing only there are equal.
        /// </summary>
        public bool Equals(HierarchyLevel other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Each text pair is equal when both sides are null, empty or whitespace, or when ==
            // matches them ordinally and case-sensitively; && binds tighter than ||, so null vs "
            // " is equal, "Smith" vs "smith" is not, and " A" vs "A" is not.
            return this.AccountOrContactID.Equals(other.AccountOrContactID)
                   && this.CarrierContractID.Equals(other.CarrierContractID)
                   && this.CarrierContractDetailID.Equals(other.CarrierContractDetailID)
                   && (string.IsNullOrWhiteSpace(ContactNumber)
                       && string.IsNullOrWhiteSpace(other.ContactNumber)
                       || ContactNumber == other.ContactNumber)
                   
                   && (string.IsNullOrWhiteSpace(ProducerId) 
                       && string.IsNullOrWhiteSpace(other.ProducerId)
                       || ProducerId == other.ProducerId)
                   
                   && (string.IsNullOrWhiteSpace(AgencyName)
                       && string.IsNullOrWhiteSpace(other.AgencyName)
                       || AgencyName == other.AgencyName)

                   && (string.IsNullOrWhiteSpace(AgentName)
                       && string.IsNullOrWhiteSpace(other.AgentName)
                       || AgentName == other.AgentName)

                   && (string.IsNullOrWhiteSpace(ContractName)
                       && string.IsNullOrWhiteSpace(other.ContractName)
                       || ContractName == other.ContractName)

                   && (string.IsNullOrWhiteSpace(BrokerDealer)
                       && string.IsNullOrWhiteSpace(other.BrokerDealer)
                       || BrokerDealer == other.BrokerDealer)

                   && (string.IsNullOrWhiteSpace(RIA)
                       && string.IsNullOrWhiteSpace(other.RIA)
                       || RIA == other.RIA)

                   && (string.IsNullOrWhiteSpace(PrimaryWholesalerName)
                       && string.IsNullOrWhiteSpace(other.PrimaryWholesalerName)
                       || PrimaryWholesalerName == other.PrimaryWholesalerName)

                   && (string.IsNullOrWhiteSpace(LAMName)
                       && string.IsNullOrWhiteSpace(other.LAMName)
                       || LAMName == other.LAMName)

                   && (string.IsNullOrWhiteSpace(OwnerName)
                       && string.IsNullOrWhiteSpace(other.OwnerName)
                       || OwnerName == other.OwnerName)

                   && (string.IsNullOrWhiteSpace(Level)
                       && string.IsNullOrWhiteSpace(other.Level)
                       || Level == other.Level)

                   && Depth == other.Depth
                   && Math.Round(this.CommissionRate.GetValueOrDefault(), 2)
                          .Equals(Math.Round(other.CommissionRate.GetValueOrDefault(), 2))
                   && Equals(MarketingAgreement, other.MarketingAgreement)
                   && (string.IsNullOrWhiteSpace(WholesalerName)
                       && string.IsNullOrWhiteSpace(other.WholesalerName)
                       || WholesalerName == other.WholesalerName)

                   && WholesalerId.Equals(other.WholesalerId)
                   && TeamOwnerId.Equals(other.TeamOwnerId)
                   && (string.IsNullOrWhiteSpace(TeamOwnerName)
                       && string.IsNullOrWhiteSpace(other.TeamOwnerName)
                       || TeamOwnerName == other.TeamOwnerName)
                   && this.WholesalerAAM.Equals(other.WholesalerAAM)
                   && AnnuityRelationshipManagerId.Equals(other.AnnuityRelationshipManagerId)
                   && LifeRelationshipManagerId.Equals(other.LifeRelationshipManagerId)
                   && LifeBusinessDevelopmentConsultantId.Equals(other.LifeBusinessDevelopmentConsultantId)
                   && AnnuityBusinessDevelopmentConsultantId.Equals(other.AnnuityBusinessDevelopmentConsultantId)
                   && LNBProcessing == other.LNBProcessing
                   && ANBProcessing == other.ANBProcessing
                   && IntegrityWholesaler == other.IntegrityWholesaler
                   && WholesalerLAM.Equals(other.WholesalerLAM);
        }

        /// <summary>
        /// Accepts only objects whose runtime type is exactly this one's, so a subclass instance
        /// never equals a base instance even with identical fields; after that check the cast
        /// cannot fail and the typed overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((HierarchyLevel) obj);
        }

        /// <summary>
        /// Combines fields in a fixed order by multiplying the running value by 397 and XOR-ing in
        /// the next field's hash; unchecked lets the multiplication wrap on overflow instead of
        /// throwing, even in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = CarrierContractID.GetHashCode();
                hashCode = (hashCode * 397) ^ AccountOrContactID.GetHashCode();
                hashCode = (hashCode * 397) ^ CarrierContractDetailID.GetHashCode();
                // Blank strings hash to 0 to match Equals treating null, empty and whitespace
                // alike; hashing "  " directly would give different codes to values Equals calls
                // equal.
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(ContactNumber) ? ContactNumber.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(ProducerId) ? ProducerId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(AgencyName) ? AgencyName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(AgentName) ? AgentName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(ContractName) ? ContractName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(BrokerDealer) ? BrokerDealer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(RIA) ? RIA.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(PrimaryWholesalerName) ? PrimaryWholesalerName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(LAMName) ? LAMName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(OwnerName) ? OwnerName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(Level) ? Level.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Depth.GetHashCode();
                // Hashes the same 2-place rounded value that Equals compares, so 0.125 and 0.12
                // get the same code.
                hashCode = (hashCode * 397) ^ Math.Round(CommissionRate.GetValueOrDefault(), 2).GetHashCode();
                hashCode = (hashCode * 397) ^ (MarketingAgreement != null ? MarketingAgreement.GetHashCode() : 0);
                // Fields after MarketingAgreement are left out of the hash; equal objects still
                // hash alike because only fields Equals also compares are read, though records
                // differing only in those fields collide more often.
                return hashCode;
            }
        }
    }
}
