/*
 * Records one computed commission line for a policy transaction. It holds the hierarchy level and
 * the marketing agreements that were applied, the override results, and paired amount and rate
 * decimals for each bonus, dealer, override and accrual figure. Equality compares the identity and
 * calculation fields and rounds every decimal to two places first. GetHashCode mirrors that
 * rounding, so transactions that compare equal also hash equal. The == and != operators go through
 * the same equality, and Clone makes an independent copy: nested objects are cloned and the
 * agreement list is rebuilt.
 */
namespace BridaVan.DTO.Models.Transactions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using BridaVan.DTO.Models.Overrides;

	public class CommissionTransaction : ICloneable, IEquatable<CommissionTransaction>
	{
		public CommissionTransaction()
		{
			// A new instance starts with an empty agreement list, which the friendly name and
			// Equals then treat as defined. A caller can still assign null.
			this.AppliedMarketingAgreements = new List<string>();
		}

		public Guid PolicyTransactionId { get; set; }

		/// <summary>
		/// Built from the policy GUID and the index, for example "&lt;guid&gt;-2" when Index is 2.
		/// It is null whenever Index has no value.
		/// </summary>
		public string CommissionTransactionId => this.Index != null ? $"{this.PolicyTransactionId}-{this.Index}" : null;

		public int? Index { get; set; }
		public Guid? InvoiceId { get; set; }
		public string InvoiceNumber { get; set; }
		public DateTime? InvoiceDate { get; set; }

		public PaidProducer PaidProducer { get; set; }
		public HierarchyLevel HierarchyLevel { get; set; }

		public List<string> AppliedMarketingAgreements { get; set; }

		public OverrideResult CommissionOverride { get; set; }
		public BonusOverrideResult BonusOverride { get; set; }

		public decimal AppliedCarrierBonus { get; set; }
		public decimal AppliedCarrierBonusRate { get; set; }
		public decimal BDFromCarrier { get; set; }
		public decimal BDFromCarrierRate { get; set; }
		public decimal BDFromBI { get; set; }
		public decimal BDFromBIRate { get; set; }
		public decimal TotalLeftForCalc { get; set; }
		public decimal TotalLeftForCalcRate { get; set; }
		public decimal ORFromCarrier { get; set; }
		public decimal ORFromCarrierRate { get; set; }
		public decimal AgreementORDue { get; set; }
		public decimal AgreementORDueRate { get; set; }
		public decimal BonusDue { get; set; }
		public decimal BonusDueRate { get; set; }
		public decimal ExpectedBonusDue { get; set; }
		public decimal ExpectedBonusDueRate { get; set; }
		public decimal BonusAccrual { get; set; }
		public decimal BonusAccrualRate { get; set; }
		/// <summary>
		/// Always derived from the two due amounts and never stored, which is why Clone does not
		/// set it. TotalDueRate is a separate settable value and is not derived.
		/// </summary>
		public decimal TotalDue => this.AgreementORDue + this.BonusDue;
		public decimal TotalDueRate { get; set; }
		public DateTime ParentEventDateChange { get; set; }

		public string AppliedMarketingAgreementFriendlyName
		{
			get
			{
				if (this.HierarchyLevel == null)
				{
					return "";
				}

				// The label falls back in order: agreement account name, then contract name, then
				// agency name, then agent name, and finally an empty string.
				var level = this.HierarchyLevel.MarketingAgreement?.AccountName
						?? this.HierarchyLevel.MarketingAgreement?.ContractName
						?? this.HierarchyLevel.AgencyName
						?? this.HierarchyLevel.AgentName
						?? "";

				// If the level is "X" and the agreements are "A" and "B", the result is "X: A, B".
				// With no agreements it is "X: No applied agreements", and with no hierarchy level
				// at all the getter returns "" with no colon.
				var str = $"{level}: ";

				if (this.AppliedMarketingAgreements != null && this.AppliedMarketingAgreements.Any())
				{
					return str + string.Join(", ", this.AppliedMarketingAgreements);
				}

				return str + "No applied agreements";
			}
		}

		public bool Equals(CommissionTransaction other)
		{
			// other == null runs through the overloaded operator, which reaches object.Equals.
			// That returns false for a null right side without calling back into this method.
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			if (this.Index != other.Index) return false;
			// The null-conditional access makes two missing hierarchy levels compare as equal, and
			// a missing level matches a present one only if that level's CarrierContractDetailID
			// is null.
			if (this.HierarchyLevel?.CarrierContractDetailID != other.HierarchyLevel?.CarrierContractDetailID) return false;

			var agreementsAreBothDefined = this.AppliedMarketingAgreements != null
				&& other.AppliedMarketingAgreements != null;

			// Two null lists match, but a null list never matches an empty one. Defined lists are
			// compared in order after blank entries are dropped, so ["A", "", "B"] matches ["A",
			// "B"] but not ["B", "A"].
			if (!(this.AppliedMarketingAgreements == null && other.AppliedMarketingAgreements == null)
				&& (!agreementsAreBothDefined
				|| !this.AppliedMarketingAgreements.Where(s => !string.IsNullOrWhiteSpace(s)).SequenceEqual(other.AppliedMarketingAgreements.Where(s => !string.IsNullOrWhiteSpace(s)))))
			{
				return false;
			}

			// The static object.Equals treats two null override results as equal, and otherwise
			// uses the override result's own Equals.
			if (!Equals(this.CommissionOverride, other.CommissionOverride)) return false;
			if (!Equals(this.BonusOverride, other.BonusOverride)) return false;
			// Each amount is rounded with Math.Round's default to-even rule before comparing. For
			// example, 1.005 and 1.004 both become 1.00 and match, while 1.015 becomes 1.02.
			// PolicyTransactionId, the invoice fields, PaidProducer and ParentEventDateChange are
			// never compared.
			if (Math.Round(this.AppliedCarrierBonus, 2) != Math.Round(other.AppliedCarrierBonus, 2)) return false;
			if (Math.Round(this.AppliedCarrierBonusRate, 2) != Math.Round(other.AppliedCarrierBonusRate, 2)) return false;
			if (Math.Round(this.BDFromCarrier, 2) != Math.Round(other.BDFromCarrier, 2)) return false;
			if (Math.Round(this.BDFromCarrierRate, 2) != Math.Round(other.BDFromCarrierRate, 2)) return false;
			if (Math.Round(this.BDFromBI, 2) != Math.Round(other.BDFromBI, 2)) return false;
			if (Math.Round(this.BDFromBIRate, 2) != Math.Round(other.BDFromBIRate, 2)) return false;
			if (Math.Round(this.TotalLeftForCalc, 2) != Math.Round(other.TotalLeftForCalc, 2)) return false;
			if (Math.Round(this.TotalLeftForCalcRate, 2) != Math.Round(other.TotalLeftForCalcRate, 2)) return false;
			if (Math.Round(this.ORFromCarrier, 2) != Math.Round(other.ORFromCarrier, 2)) return false;
			if (Math.Round(this.ORFromCarrierRate, 2) != Math.Round(other.ORFromCarrierRate, 2)) return false;
			if (Math.Round(this.AgreementORDue, 2) != Math.Round(other.AgreementORDue, 2)) return false;
			if (Math.Round(this.AgreementORDueRate, 2) != Math.Round(other.AgreementORDueRate, 2)) return false;
			if (Math.Round(this.BonusDue, 2) != Math.Round(other.BonusDue, 2)) return false;
			if (Math.Round(this.BonusDueRate, 2) != Math.Round(other.BonusDueRate, 2)) return false;
			if (Math.Round(this.ExpectedBonusDue, 2) != Math.Round(other.ExpectedBonusDue, 2)) return false;
			if (Math.Round(this.ExpectedBonusDueRate, 2) != Math.Round(other.ExpectedBonusDueRate, 2)) return false;
			if (Math.Round(this.BonusAccrual, 2) != Math.Round(other.BonusAccrual, 2)) return false;
			if (Math.Round(this.BonusAccrualRate, 2) != Math.Round(other.BonusAccrualRate, 2)) return false;
			if (Math.Round(this.TotalDue, 2) != Math.Round(other.TotalDue, 2)) return false;
			if (Math.Round(this.TotalDueRate, 2) != Math.Round(other.TotalDueRate, 2)) return false;

			return true;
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

			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			return this.Equals((CommissionTransaction)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = this.Index.GetHashCode();
				hashCode = (hashCode * 397) ^ (this.HierarchyLevel?.CarrierContractDetailID).GetHashCode();
				// Agreements add only their count of non-blank entries to the hash. A null list
				// and an empty list therefore both add 0, even though Equals tells them apart.
				hashCode = (hashCode * 397) ^ (this.AppliedMarketingAgreements != null ? this.AppliedMarketingAgreements.Count(s => !string.IsNullOrWhiteSpace(s)) : 0);
				hashCode = (hashCode * 397) ^ (this.CommissionOverride != null ? this.CommissionOverride.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (this.BonusOverride != null ? this.BonusOverride.GetHashCode() : 0);
				// The decimals are hashed after the same two-place rounding that Equals uses, so
				// values that differ only past the second decimal place hash alike.
				hashCode = (hashCode * 397) ^ Math.Round(this.AppliedCarrierBonus, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.AppliedCarrierBonusRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BDFromCarrier, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BDFromCarrierRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BDFromBI, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BDFromBIRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.TotalLeftForCalc, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.TotalLeftForCalcRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.ORFromCarrier, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.ORFromCarrierRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.AgreementORDue, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.AgreementORDueRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BonusDue, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BonusDueRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.ExpectedBonusDue, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.ExpectedBonusDueRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BonusAccrual, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.BonusAccrualRate, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.TotalDue, 2).GetHashCode();
				hashCode = (hashCode * 397) ^ Math.Round(this.TotalDueRate, 2).GetHashCode();

				return hashCode;
			}
		}

		public static bool operator ==(CommissionTransaction left, CommissionTransaction right)
		{
			// The static Equals returns true for two nulls and false when exactly one side is
			// null. Otherwise it dispatches to Equals(object).
			return Equals(left, right);
		}

		public static bool operator !=(CommissionTransaction left, CommissionTransaction right)
		{
			return !Equals(left, right);
		}

		public object Clone()
		{
			// Nested objects are copied through their own Clone methods, and the agreement list is
			// rebuilt with ToList so the copy can change its list without touching the source. The
			// strings in the list are shared because they are immutable.
			return new CommissionTransaction()
			{
				PolicyTransactionId = this.PolicyTransactionId,
				Index = this.Index,
				InvoiceId = this.InvoiceId,
				InvoiceDate = this.InvoiceDate,
				InvoiceNumber = this.InvoiceNumber,
				PaidProducer = this.PaidProducer?.Clone() as PaidProducer,
				HierarchyLevel = this.HierarchyLevel?.Clone() as HierarchyLevel,
				AppliedMarketingAgreements = this.AppliedMarketingAgreements?.ToList(),
				CommissionOverride = this.CommissionOverride?.Clone() as OverrideResult,
				BonusOverride = this.BonusOverride?.Clone() as BonusOverrideResult,
				AppliedCarrierBonus = this.AppliedCarrierBonus,
				AppliedCarrierBonusRate = this.AppliedCarrierBonusRate,
				BDFromCarrier = this.BDFromCarrier,
				BDFromCarrierRate = this.BDFromCarrierRate,
				BDFromBI = this.BDFromBI,
				BDFromBIRate = this.BDFromBIRate,
				TotalLeftForCalc = this.TotalLeftForCalc,
				TotalLeftForCalcRate = this.TotalLeftForCalcRate,
				ORFromCarrier = this.ORFromCarrier,
				ORFromCarrierRate = this.ORFromCarrierRate,
				AgreementORDue = this.AgreementORDue,
				AgreementORDueRate = this.AgreementORDueRate,
				BonusDue = this.BonusDue,
				BonusDueRate = this.BonusDueRate,
				ExpectedBonusDue = this.ExpectedBonusDue,
				ExpectedBonusDueRate = this.ExpectedBonusDueRate,
				BonusAccrual = this.BonusAccrual,
				BonusAccrualRate = this.BonusAccrualRate,
				TotalDueRate = this.TotalDueRate,
				ParentEventDateChange = this.ParentEventDateChange
			};
		}
	}
}
