/*
 * A data model for a carrier marketing agreement, carrying commission, bonus and excess terms
 * whose "Term" values are dynamic so each may hold a string or a number. Read-only friendly-name
 * properties pass a type code and the term, converted to text, to one of two formatting helpers
 * that turn them into display strings. Equality, hashing and cloning share one rule for the
 * dynamic terms: a null stays null, a string is kept as a string, and anything else is converted
 * to decimal. That rule lets numerically equal terms of different runtime types compare equal and
 * hash alike.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BridaVan.DTO.Models;

/// <summary>
/// Value equality covers every property except the computed friendly names. Because the properties
/// are settable, an instance used as a hash key must not be changed while it is stored.
/// </summary>
public class MarketingAgreement : ICloneable, IEquatable<MarketingAgreement>
{
    #region Properties

    /// <summary>
    /// Unique identifier of the agreement.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// The name of the agreement.  This does not need to be persisted, and can be generated, as in "CarrierName-AgreementID" or similar.
    /// </summary>
    public string? AgreementName { get; set; }

    /// <summary>
    ///     Start date of marketing agreement.
    /// </summary>
    public DateTime EffectiveDate { get; set; }

    /// <summary>
    ///     End date of marketing agreement.
    /// </summary>
    public DateTime? TerminationDate { get; set; }

    /// <summary>
    ///     The carrier issuing the policy contract.
    /// </summary>
    public string? CarrierName { get; set; }

    /// <summary>
    /// The Insurance Line object represents the total policy value (commission + bonus).
    /// <example>"Health Care"</example>
    /// </summary>
    public string? InsuranceLine { get; set; }

    /// <summary>
    ///     Brokerage this marketing agreement applies to.
    /// </summary>
    public string? AccountName { get; set; }

    /// <summary>
    /// Contact with whom this marketing agreement exists
    /// </summary>
    public string? ContactName { get; set; }

    /// <summary>
    ///     Requirements to qualify for commission override.
    ///     <example> Annualized Premium($), Effective Premium($), Effective Premium($) &amp; Licensed State, Next Year
    ///         Premium($)&amp; Paid Policy, Next Year Premium($) &amp; Compensated Policy</example>
    /// </summary>
    public string? NonBonusProductAgreementType { get; set; }

    /// <summary>
    ///     Commission they're paying us
    /// </summary>
    public dynamic? NonBonusProductAgreementTerm { get; set; }

    /// <summary>
    ///     Manner in which commission override is applied.
    /// </summary>
    public string? BonusProductAgreementType { get; set; }

    /// <summary>
    ///     Commission rate.
    /// </summary>
    public dynamic? BonusProductAgreementTerm { get; set; }

    /// <summary>
    ///     Manner in which bonus override is applied.
    /// </summary>
    public string? BonusAgreementType { get; set; }

    /// <summary>
    ///     Bonus rate.  If this is a "split", this represents the Overall Compensation rate.
    /// </summary>
    public dynamic? BonusAgreementTerm { get; set; }

    /// <summary>
    ///     Manner in which bonus is apportioned
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public CarrierBonusAssumptionSelection BonusAssumptionSelection { get; set; }

    /// <summary>
    ///     Manner in which Bonus clawbacks are applied.  If true, clawback will be applied to the calendar month in which
    ///     statement month falls.
    /// </summary>
    public bool DeferBonusClawback { get; set; }

    /// <summary>
    ///     Requirements to qualify for bonus.
    ///     <example>Annualized Premium($), Effective Premium($), Declined Bonus, Custom</example>
    /// </summary>
    public string? ExcessAgreementType { get; set; }

    /// <summary>
    ///     Bonus qualification amount.
    /// </summary>
    public dynamic? ExcessAgreementTerm { get; set; }

    /// <summary>
    ///     Description, if Custom is selected.
    /// </summary>
    public string? Notes { get; set; }

    /// <summary>
    /// The Contract object represents a generic contract, whether for writing (Carrier) or Administrative Services (Provider) 
    /// </summary>
    public Guid ContractId { get; set; }
    public string? ContractName { get; set; }
    public string? ContractOwner { get; set; }

    /// <summary>
    /// Example: type "PercentSplit" with term 12.5 gives "12.5% split".
    /// </summary>
    public string NonBonusProductAgreementFriendlyName =>
        CommissionOverrideFriendlyString(NonBonusProductAgreementType, Convert.ToString(NonBonusProductAgreementTerm));

    public string BonusProductAgreementFriendlyName =>
        CommissionOverrideFriendlyString(BonusProductAgreementType, Convert.ToString(BonusProductAgreementTerm));

    /// <summary>
    /// This is the only friendly name that goes through the bonus helper; the other three use the
    /// commission override wording.
    /// </summary>
    public string BonusAgreementFriendlyName => BonusOverrideFriendlyString(BonusAgreementType, Convert.ToString(BonusAgreementTerm));

    /// <summary>
    /// Excess terms share the commission helper, so an excess type such as "PERCENTBONUS", which
    /// only the bonus helper knows, gives an empty string.
    /// </summary>
    public string ExcessAgreementFriendlyName =>
        CommissionOverrideFriendlyString(ExcessAgreementType, Convert.ToString(ExcessAgreementTerm));

    /// <summary>
    /// Type matching ignores case through ToUpper, so "bikeeps" and "BiKeeps" choose the same
    /// branch. Unknown types and a null type fall to the empty default.
    /// </summary>
    private string CommissionOverrideFriendlyString(string? type, string? term)
    {
        decimal parsedTerm;

        // The result is ignored. When the text is null or not a number, TryParse leaves parsedTerm
        // at 0, so the numeric branches show "0% split" or "Keep 0 bps" rather than throwing.
        // Parsing follows the current culture.
        Decimal.TryParse(term, out parsedTerm);

        switch (type?.ToUpper())
        {
            case "PAYTOLEVEL":
                // This branch appends the raw term text and not the parsed value, so a non-numeric
                // term still shows as written. A numeric term is not reformatted.
                return "Pay to " + term;
            case "PERCENTSPLIT":
                // The "0.####" format drops trailing zeros and keeps at most four decimals, so
                // 12.50000 prints "12.5" and 0.123456 rounds to "0.1235".
                return parsedTerm.ToString("0.####") + "% split";
            case "BIKEEPS":
                return "Keep " + parsedTerm.ToString("0.####") + " bps";
            case "CUSTOM":
                // Custom agreements show the free-text Notes as they are and ignore both the
                // type's term and the parsed value.
                return Notes;
            case "NONE":
                return "No O/R agreement";
            default:
                return "";
        }
    }

    /// <summary>
    /// This helper mirrors the commission helper but with bonus wording. In both helpers,
    /// "PERCENTSPLIT" and "BIKEEPS" are shared codes that produce different text, and term text
    /// that fails to parse shows as 0.
    /// </summary>
    private string BonusOverrideFriendlyString(string? type, string? term)
    {
        decimal parsedTerm;

        Decimal.TryParse(term, out parsedTerm);

        switch (type?.ToUpper())
        {
            case "PERCENTBONUS":
                return parsedTerm.ToString("0.####") + "% of bonus";
            case "BIKEEPS":
                return "Keep " + parsedTerm.ToString("0.####") + " bps";
            case "PERCENTSPLIT":
                // Example: a term of 45 gives "Adjust to 45% Overall Split".
                return "Adjust to " + parsedTerm.ToString("0.####") + "% Overall Split";
            case "CUSTOM":
                return Notes;
            case "NONE":
                return "No bonus agreement";
            default:
                return "";
        }
    }

    #endregion

    /// <summary>
    /// Each dynamic term is normalised before comparison: null stays null, strings stay strings,
    /// and any other value is cast to decimal. Boxed int 5 and decimal 5.00m then compare equal.
    /// The string "5" and the number 5 do not.
    /// </summary>
    public bool Equals(MarketingAgreement? other)
    {
        if (other == null) return false;

        if (ReferenceEquals(this, other)) return true;

        dynamic? nonBonusProductAgreementTerm = NonBonusProductAgreementTerm;
        dynamic? otherNonBonusProductAgreementTerm = other.NonBonusProductAgreementTerm;
        // The cast is bound at runtime, so a term whose type has no conversion to decimal throws
        // here instead of returning false.
        if (NonBonusProductAgreementTerm != null && !(NonBonusProductAgreementTerm is string))
            nonBonusProductAgreementTerm = (decimal) NonBonusProductAgreementTerm;
        if (other.NonBonusProductAgreementTerm != null && !(other.NonBonusProductAgreementTerm is string))
            otherNonBonusProductAgreementTerm = (decimal) other.NonBonusProductAgreementTerm;

        dynamic? bonusProductAgreementTerm = BonusProductAgreementTerm;
        dynamic? otherBonusProductAgreementTerm = other.BonusProductAgreementTerm;
        if (BonusProductAgreementTerm != null && !(BonusProductAgreementTerm is string))
            bonusProductAgreementTerm = (decimal) BonusProductAgreementTerm;
        if (other.BonusProductAgreementTerm != null && !(other.BonusProductAgreementTerm is string))
            otherBonusProductAgreementTerm = (decimal) other.BonusProductAgreementTerm;

        dynamic? bonusAgreementTerm = BonusAgreementTerm;
        dynamic? otherBonusAgreementTerm = other.BonusAgreementTerm;
        if (BonusAgreementTerm != null && !(BonusAgreementTerm is string))
            bonusAgreementTerm = (decimal) BonusAgreementTerm;
        if (other.BonusAgreementTerm != null && !(other.BonusAgreementTerm is string))
            otherBonusAgreementTerm = (decimal) other.BonusAgreementTerm;

        dynamic? excessAgreementTerm = ExcessAgreementTerm;
        dynamic? otherExcessAgreementTerm = other.ExcessAgreementTerm;
        if (ExcessAgreementTerm != null && !(ExcessAgreementTerm is string))
            excessAgreementTerm = (decimal) ExcessAgreementTerm;
        if (other.ExcessAgreementTerm != null && !(other.ExcessAgreementTerm is string))
            otherExcessAgreementTerm = (decimal) other.ExcessAgreementTerm;

        // The static object Equals treats two null terms as equal. For strings and boxed decimals
        // it calls the value type's own Equals, so decimal scale is ignored (5m equals 5.00m). The
        // type strings are compared ordinally and case-sensitively, so "PercentSplit" and
        // "PERCENTSPLIT" are unequal even though they render the same friendly text.
        return 
            Equals(nonBonusProductAgreementTerm, otherNonBonusProductAgreementTerm) &&
            Equals(bonusProductAgreementTerm, otherBonusProductAgreementTerm) &&
            Equals(bonusAgreementTerm, otherBonusAgreementTerm) &&
            Equals(excessAgreementTerm, otherExcessAgreementTerm) &&
            Id.Equals(other.Id) &&
            string.Equals(AgreementName, other.AgreementName) &&
            EffectiveDate.Equals(other.EffectiveDate) &&
            TerminationDate.Equals(other.TerminationDate) &&
            string.Equals(CarrierName, other.CarrierName) &&
            string.Equals(InsuranceLine, other.InsuranceLine) &&
            string.Equals(AccountName, other.AccountName) &&
            string.Equals(ContactName, other.ContactName) &&
            string.Equals(NonBonusProductAgreementType, other.NonBonusProductAgreementType) &&
            string.Equals(BonusProductAgreementType, other.BonusProductAgreementType) &&
            string.Equals(BonusAgreementType, other.BonusAgreementType) &&
            BonusAssumptionSelection.Equals(other.BonusAssumptionSelection) &&
            DeferBonusClawback.Equals(other.DeferBonusClawback) &&
            string.Equals(ExcessAgreementType, other.ExcessAgreementType) &&
            string.Equals(Notes, other.Notes) &&
            ContractId.Equals(other.ContractId) &&
            string.Equals(ContractName, other.ContractName) &&
            string.Equals(ContractOwner, other.ContractOwner);
    }

    /// <summary>
    /// The exact runtime type must match, so an instance of a derived class is never equal to a
    /// base-class instance with the same values. Only after that check does the cast to
    /// MarketingAgreement run.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((MarketingAgreement)obj);
    }

    /// <summary>
    /// The hash is built from mutable properties, so it changes whenever any of them is set.
    /// Hash-based collections will lose an instance mutated after insertion.
    /// </summary>
    [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode")]
    public override int GetHashCode()
    {
        // The Id hash seeds a running value. Each later field is folded in by multiplying by 397
        // and XOR-ing its hash, so the same values in different fields give different results. A
        // null string adds 0.
        var hashCode = Id.GetHashCode();
        hashCode = (hashCode * 397) ^ (AgreementName != null ? AgreementName.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ EffectiveDate.GetHashCode();
        // On a nullable DateTime, GetHashCode returns 0 when no value is present, matching how
        // Equals treats two missing termination dates as equal.
        hashCode = (hashCode * 397) ^ TerminationDate.GetHashCode();
        hashCode = (hashCode * 397) ^ (CarrierName != null ? CarrierName.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (this.InsuranceLine != null ? this.InsuranceLine.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (AccountName != null ? AccountName.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (ContactName != null ? ContactName.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (NonBonusProductAgreementType != null ? NonBonusProductAgreementType.GetHashCode() : 0);
        // Non-string terms are hashed after the same decimal cast that Equals uses, so int 5 and
        // 5.00m hash alike, as their equality requires. String terms hash as strings.
        hashCode = (hashCode * 397) ^ 
                   (NonBonusProductAgreementTerm != null ? (NonBonusProductAgreementTerm is string ? NonBonusProductAgreementTerm.GetHashCode() : ((decimal) NonBonusProductAgreementTerm).GetHashCode()) : 0);
        hashCode = (hashCode * 397) ^ (BonusProductAgreementType != null ? BonusProductAgreementType.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ 
                   (BonusProductAgreementTerm != null ? (BonusProductAgreementTerm is string ? BonusProductAgreementTerm.GetHashCode() : ((decimal) BonusProductAgreementTerm).GetHashCode()) : 0);
        hashCode = (hashCode * 397) ^ (BonusAgreementType != null ? BonusAgreementType.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (BonusAgreementTerm != null ? (BonusAgreementTerm is string ? BonusAgreementTerm.GetHashCode() : ((decimal) BonusAgreementTerm).GetHashCode()) : 0);
        // DeferBonusClawback is not mixed in. Leaving a field out only makes more objects share a
        // hash, so instances that are equal still always hash alike.
        hashCode = (hashCode * 397) ^ BonusAssumptionSelection.GetHashCode();
        hashCode = (hashCode * 397) ^ (ExcessAgreementType != null ? ExcessAgreementType.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ 
                   (ExcessAgreementTerm != null ? (ExcessAgreementTerm is string ? ExcessAgreementTerm.GetHashCode() : ((decimal) ExcessAgreementTerm).GetHashCode()) : 0);
        hashCode = (hashCode * 397) ^ (Notes != null ? Notes.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ ContractId.GetHashCode();
        hashCode = (hashCode * 397) ^ (ContractName != null ? ContractName.GetHashCode() : 0);
        // Each fold is a plain int multiply, which wraps on overflow in C#'s default unchecked
        // context instead of throwing.
        hashCode = (hashCode * 397) ^ (ContractOwner != null ? ContractOwner.GetHashCode() : 0);
        return hashCode;
    }

    /// <summary>
    /// Returns object as ICloneable requires, so callers cast the result. String properties are
    /// copied by reference, which is enough because strings are immutable.
    /// </summary>
    public object Clone()
    {
        return new MarketingAgreement
        {
            Id = Id,
            AgreementName = AgreementName,
            EffectiveDate = EffectiveDate,
            TerminationDate = TerminationDate,
            CarrierName = CarrierName,
            InsuranceLine = InsuranceLine,
            AccountName = AccountName,
            ContactName = ContactName,
            NonBonusProductAgreementType = NonBonusProductAgreementType,
            NonBonusProductAgreementTerm = NonBonusProductAgreementTerm == null
                ? null
                : NonBonusProductAgreementTerm is string
                    ? new string(NonBonusProductAgreementTerm)
                    : (object) (decimal) NonBonusProductAgreementTerm,
            BonusProductAgreementType = BonusProductAgreementType,
            BonusProductAgreementTerm = BonusProductAgreementTerm == null
                ? null
                : BonusProductAgreementTerm is string
                    ? new string(BonusProductAgreementTerm)
                    : (object) (decimal) BonusProductAgreementTerm,
            BonusAgreementType = BonusAgreementType,
            BonusAgreementTerm = BonusAgreementTerm == null
                ? null
                : BonusAgreementTerm is string
                    ? new string(BonusAgreementTerm)
                    : (object) (decimal) BonusAgreementTerm,
            BonusAssumptionSelection = BonusAssumptionSelection,
            DeferBonusClawback = DeferBonusClawback,
            ExcessAgreementType = ExcessAgreementType,
            ExcessAgreementTerm = ExcessAgreementTerm == null
                ? null
                : ExcessAgreementTerm is string
                    ? new string(ExcessAgreementTerm)
                    : (object) (decimal) ExcessAgreementTerm,
            Notes = Notes,
            ContractId = ContractId,
            ContractName = ContractName,
            ContractOwner = ContractOwner
        };
    }
}
