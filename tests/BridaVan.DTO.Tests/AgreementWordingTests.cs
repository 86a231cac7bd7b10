/*
 * Checks the friendly wording that agreement models build from an agreement type and its term,
 * with fallbacks to notes or fixed text. Also checks the applied-agreement label that a commission
 * transaction builds from its hierarchy level. Each test builds models in memory and reads
 * computed properties, so no call order or shared state is involved.
 */
using BridaVan.DTO.Models;
using Xunit;

namespace BridaVan.DTO.Tests;

public class AgreementWordingTests
{
    [Fact]
    public void CommissionOverrideWordingForEachType()
    {
        // Terms are untyped objects: a text term is placed into the wording as given, and the
        // decimal 50.5 on the next line keeps its fraction in "50.5% split".
        Assert.Equal("Pay to Level A", new MarketingAgreement { NonBonusProductAgreementType = "PayToLevel", NonBonusProductAgreementTerm = "Level A" }.NonBonusProductAgreementFriendlyName);
        Assert.Equal("50.5% split", new MarketingAgreement { BonusProductAgreementType = "PercentSplit", BonusProductAgreementTerm = 50.5m }.BonusProductAgreementFriendlyName);
        Assert.Equal("Keep 25 bps", new MarketingAgreement { ExcessAgreementType = "BIKeeps", ExcessAgreementTerm = "25" }.ExcessAgreementFriendlyName);
        // A Custom type ignores the term and shows the notes text unchanged. An unrecognised type
        // such as Flat gives an empty string rather than null, even with a term set.
        Assert.Equal("See contract", new MarketingAgreement { NonBonusProductAgreementType = "Custom", Notes = "See contract" }.NonBonusProductAgreementFriendlyName);
        Assert.Equal("No O/R agreement", new MarketingAgreement { NonBonusProductAgreementType = "None" }.NonBonusProductAgreementFriendlyName);
        Assert.Equal("", new MarketingAgreement { NonBonusProductAgreementType = "Flat", NonBonusProductAgreementTerm = 1m }.NonBonusProductAgreementFriendlyName);
    }

    [Fact]
    public void BonusOverrideWordingForEachType()
    {
        // Bonus wording takes a decimal, an int or a string term, and 5 and "80" both come through
        // as plain digits.
        Assert.Equal("10% of bonus", Bonus("PercentBonus", 10m));
        Assert.Equal("Keep 5 bps", Bonus("BIKeeps", 5));
        Assert.Equal("Adjust to 80% Overall Split", Bonus("PercentSplit", "80"));
        Assert.Equal("See contract", Bonus("Custom", null, "See contract"));
        Assert.Equal("No bonus agreement", Bonus("None", null));
        Assert.Equal("", Bonus("Flat", 1m));
    }

    [Fact]
    public void AppliedAgreementNameFallsBackFromAccountToAgent()
    {
        // The label is "who: applied agreements", where who falls back step by step: the
        // agreement's account name, then its contract name, then the level's agency name, then its
        // agent name.
        var transaction = Sample.CommissionTransaction();
        Assert.Equal("North Brokerage: 50% split", transaction.AppliedMarketingAgreementFriendlyName);

        transaction.HierarchyLevel.MarketingAgreement.AccountName = null;
        transaction.HierarchyLevel.MarketingAgreement.ContractName = "North Agreement";
        Assert.Equal("North Agreement: 50% split", transaction.AppliedMarketingAgreementFriendlyName);

        transaction.HierarchyLevel.MarketingAgreement = null;
        Assert.Equal("North Agency: 50% split", transaction.AppliedMarketingAgreementFriendlyName);

        transaction.HierarchyLevel.AgencyName = null;
        transaction.HierarchyLevel.AgentName = "Pat Lee";
        // With the applied list emptied, the right side becomes fixed text instead of an empty
        // join.
        transaction.AppliedMarketingAgreements.Clear();
        Assert.Equal("Pat Lee: No applied agreements", transaction.AppliedMarketingAgreementFriendlyName);

        // With no hierarchy level there is no label, and the result is an empty string, not null.
        transaction.HierarchyLevel = null;
        Assert.Equal("", transaction.AppliedMarketingAgreementFriendlyName);
    }

    [Fact]
    public void CommissionListsEachAppliedAgreementOnce()
    {
        // Three transactions end up on the commission: the sample's own, an identical one, and one
        // whose level has no agreement.
        var commission = Sample.Commission();
        commission.PolicyTransactions.Add(Sample.Transaction());
        var withoutAgreement = Sample.Transaction();
        withoutAgreement.CommissionTransactions[0].HierarchyLevel.MarketingAgreement = null;
        commission.PolicyTransactions.Add(withoutAgreement);

        // The two identical labels collapse to one. The transaction without an agreement is left
        // out, even though its own label would fall back to the agency name.
        Assert.Equal(new[] { "North Brokerage: 50% split" }, commission.MarketingAgreementFriendlyNames);
    }

    [Fact]
    public void StoredAgreementCodesReadAsTypeNames()
    {
        // Stored records hold numeric option codes, and each type-name property maps its code to
        // the names the wording properties read.
        var stored = new ODS_MarketingAgreement { NbpoAgreementType = 157570000, BpoAgreementType = 157570002, BonusAgreementType = 157570003, ExcessAgreementType = 157570005 };

        Assert.Equal("PayToLevel", stored.NbpoAgreementTypeName);
        Assert.Equal("BIKeeps", stored.BpoAgreementTypeName);
        Assert.Equal("PercentBonus", stored.BonusAgreementTypeName);
        Assert.Equal("Custom", stored.ExcessAgreementTypeName);
    }

    /// <summary>
    /// Builds an agreement with only the bonus fields and notes set, so each assertion rests on one
    /// type and term pair.
    /// </summary>
    private static string Bonus(string type, object term, string notes = null) =>
        new MarketingAgreement { BonusAgreementType = type, BonusAgreementTerm = term, Notes = notes }.BonusAgreementFriendlyName;
}
