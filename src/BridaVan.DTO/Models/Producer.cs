/*
 * Holds the identifying and display details of one producer, with nullable contract and account
 * GUIDs and a writing-agent flag. Value equality compares every field. Any two strings that are
 * both null, empty or whitespace count as equal, and other strings must match exactly and with
 * case. GetHashCode folds the fields with a 397 multiply-xor chain and maps blank strings to 0, so
 * blank values that compare equal also hash equal. Equals(object) requires the exact same runtime
 * type before it calls the typed Equals.
 */
namespace BridaVan.DTO.Models
{
	using System;

	/// <summary>
	/// Equal instances must stay equal in hash. Any new field added to the typed Equals needs
	/// matching blank-string handling in GetHashCode.
	/// </summary>
	public class Producer : IEquatable<Producer>
	{
		public string ProducerId { get; set; }
		public string AlternateProducerId { get; set; }
		public string FullName { get; set; }
		public string CarrierContractName { get; set; }
		public string AgencyName { get; set; }
		public string AgentName { get; set; }
		public string ContactNumber { get; set; }
		public string BrokerDealer { get; set; }
		public string RIA { get; set; }
		public string PrimaryWholesalerName { get; set; }
		public string LAMName { get; set; }
		public string OwnerName { get; set; }
		public Guid? CarrierContractID { get; set; }
		public Guid? CarrierContractDetailID { get; set; }
		public Guid? AccountOrContactID { get; set; }
		public bool IsWritingAgent { get; set; }

		public bool Equals(Producer other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Each string pair matches if both are blank or they are ordinally equal. For example,
			// null and "  " match, but "A" and "a" do not, and neither do "A" and "A " because the
			// trailing space counts. The nullable GUIDs match only when both are null or both hold
			// the same value.
			if (((string.IsNullOrWhiteSpace(this.ProducerId) && string.IsNullOrWhiteSpace(other.ProducerId)) || string.Equals(this.ProducerId, other.ProducerId))
				&& ((string.IsNullOrWhiteSpace(this.AlternateProducerId) && string.IsNullOrWhiteSpace(other.AlternateProducerId)) || string.Equals(this.AlternateProducerId, other.AlternateProducerId))
				&& ((string.IsNullOrWhiteSpace(this.FullName) && string.IsNullOrWhiteSpace(other.FullName)) || string.Equals(this.FullName, other.FullName))
				&& ((string.IsNullOrWhiteSpace(this.CarrierContractName) && string.IsNullOrWhiteSpace(other.CarrierContractName)) || string.Equals(this.CarrierContractName, other.CarrierContractName))
				&& ((string.IsNullOrWhiteSpace(this.AgencyName) && string.IsNullOrWhiteSpace(other.AgencyName)) || string.Equals(this.AgencyName, other.AgencyName))
				&& ((string.IsNullOrWhiteSpace(this.AgentName) && string.IsNullOrWhiteSpace(other.AgentName)) || string.Equals(this.AgentName, other.AgentName))
				&& ((string.IsNullOrWhiteSpace(this.ContactNumber) && string.IsNullOrWhiteSpace(other.ContactNumber)) || string.Equals(this.ContactNumber, other.ContactNumber))
				&& ((string.IsNullOrWhiteSpace(this.BrokerDealer) && string.IsNullOrWhiteSpace(other.BrokerDealer)) || string.Equals(this.BrokerDealer, other.BrokerDealer))
				&& ((string.IsNullOrWhiteSpace(this.RIA) && string.IsNullOrWhiteSpace(other.RIA)) || string.Equals(this.RIA, other.RIA))
				&& ((string.IsNullOrWhiteSpace(this.PrimaryWholesalerName) && string.IsNullOrWhiteSpace(other.PrimaryWholesalerName)) || string.Equals(this.PrimaryWholesalerName, other.PrimaryWholesalerName))
				&& ((string.IsNullOrWhiteSpace(this.LAMName) && string.IsNullOrWhiteSpace(other.LAMName)) || string.Equals(this.LAMName, other.LAMName))
				&& ((string.IsNullOrWhiteSpace(this.OwnerName) && string.IsNullOrWhiteSpace(other.OwnerName)) || string.Equals(this.OwnerName, other.OwnerName))
				&& this.AccountOrContactID.Equals(other.AccountOrContactID)
				&& this.CarrierContractID.Equals(other.CarrierContractID)
				&& this.CarrierContractDetailID.Equals(other.CarrierContractDetailID))
			{
				// The flag is checked last, and only after every string and GUID field has
				// matched.
				return this.IsWritingAgent == other.IsWritingAgent;
			}

			return false;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Comparing exact runtime types means a derived instance is never equal to a base
			// Producer, even when all fields match.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			return this.Equals((Producer)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// The unchecked block lets the multiply wrap on overflow instead of throwing. A
				// blank string adds 0, just as null does, which keeps the hash in step with the
				// blank-means-equal rule in Equals.
				var hashCode = !string.IsNullOrWhiteSpace(this.ProducerId) ? this.ProducerId.GetHashCode() : 0;
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.FullName) ? this.FullName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.CarrierContractName) ? this.CarrierContractName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.AgencyName) ? this.AgencyName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.AgentName) ? this.AgentName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.ContactNumber) ? this.ContactNumber.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.BrokerDealer) ? this.BrokerDealer.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.RIA) ? this.RIA.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.PrimaryWholesalerName) ? this.PrimaryWholesalerName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.LAMName) ? this.LAMName.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (!string.IsNullOrWhiteSpace(this.OwnerName) ? this.OwnerName.GetHashCode() : 0);
				// AlternateProducerId is not folded into the hash. Producers that differ only in
				// that field share a hash, and Equals still tells them apart.
				hashCode = (hashCode * 397) ^ this.AccountOrContactID.GetHashCode();
				hashCode = (hashCode * 397) ^ this.CarrierContractID.GetHashCode();
				hashCode = (hashCode * 397) ^ this.CarrierContractDetailID.GetHashCode();
				hashCode = (hashCode * 397) ^ this.IsWritingAgent.GetHashCode();

				return hashCode;
			}
		}
	}
}
