/*
 * Checks that Clone makes deep copies. The copy must equal and hash like the original and own
 * separate nested objects. It must also keep values such as untyped override terms, unset text,
 * dates, trigger lists and alternate ids.
 */
using System;
using System.Collections.Generic;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Overrides;
using BridaVan.DTO.Models.Transactions;
using Xunit;

namespace BridaVan.DTO.Tests;

public class DeepCopyTests
{
    [Fact]
    public void CloneEqualsOriginalAndOwnsItsTransactions()
    {
        var original = Sample.Commission();
        var copy = (ProducerCommission) original.Clone();

        Assert.True(copy == original);
        Assert.Equal(original.GetHashCode(), copy.GetHashCode());
        // Reference checks at two depths show that nested transactions were copied, not shared.
        Assert.NotSame(original.PolicyTransactions[0], copy.PolicyTransactions[0]);
        Assert.NotSame(original.PolicyTransactions[0].CommissionTransactions[0], copy.PolicyTransactions[0].CommissionTransactions[0]);

        // Changing the copy leaves the original's 125.50 in place, and the copy then compares
        // unequal.
        copy.PolicyTransactions[0].CommissionTransactions[0].AgreementORDue = 999m;
        Assert.Equal(125.50m, original.PolicyTransactions[0].CommissionTransactions[0].AgreementORDue);
        Assert.True(copy != original);
    }

    [Fact]
    public void OverrideResultClonesKeepStringAndNumberValues()
    {
        var commissionOverride = new OverrideResult { OverrideType = "PayToLevel", OverrideTypeValue = "Level A", AdjustedOverrideTypeValue = 12.5m, Premium = 100m };
        // The bonus term here is the int 25, yet the copy's value is later unboxed as decimal. The
        // clone is therefore expected to hold numbers as decimal, since a boxed int would make
        // that cast throw.
        var bonusOverride = new BonusOverrideResult { OverrideType = "BIKeeps", OverrideTypeValue = 25, AdjustedOverrideTypeValue = "Level B", Formula = "x", ProductBonusRate = 2m };

        var commissionCopy = (OverrideResult) commissionOverride.Clone();
        var bonusCopy = (BonusOverrideResult) bonusOverride.Clone();

        // Casting the copied values back to string and decimal checks their runtime types as well
        // as their contents.
        Assert.Equal("Level A", (string) commissionCopy.OverrideTypeValue);
        Assert.Equal(12.5m, (decimal) commissionCopy.AdjustedOverrideTypeValue);
        Assert.True(commissionOverride.Equals(commissionCopy));
        Assert.Equal(25m, (decimal) bonusCopy.OverrideTypeValue);
        Assert.Equal("Level B", (string) bonusCopy.AdjustedOverrideTypeValue);
        Assert.True(bonusOverride.Equals(bonusCopy));
    }

    [Fact]
    public void AgreementCloneKeepsUnsetTextUnset()
    {
        var agreement = Sample.Agreement();
        var copy = (MarketingAgreement) agreement.Clone();

        // Text left unset stays null in the copy rather than becoming empty.
        Assert.Null(copy.CarrierName);
        Assert.Null(copy.Notes);
        Assert.True(agreement.Equals(copy));
    }

    [Fact]
    public void PolicyTransactionCloneKeepsOriginalDateAndPreviousTriggers()
    {
        var transaction = Sample.Transaction();
        // The sample leaves these members unset, so setting them here shows that Clone carries
        // them over.
        transaction.OriginalPolicyTransactionDate = new DateTime(2026, 1, 15);
        transaction.PreviousTriggers = new List<string> { "Chargeback" };
        var copy = (PolicyTransaction) transaction.Clone();

        Assert.Equal(new DateTime(2026, 1, 15), copy.OriginalPolicyTransactionDate);
        Assert.Equal(new[] { "Chargeback" }, copy.PreviousTriggers);
    }

    [Fact]
    public void PaidProducerCloneKeepsAlternateProducerId()
    {
        // The alternate id is checked both directly and through Equals.
        var producer = new PaidProducer { ProducerId = "A-1", AlternateProducerId = "ALT-1", CommissionAmount = 10m };
        var copy = (PaidProducer) producer.Clone();

        Assert.Equal("ALT-1", copy.AlternateProducerId);
        Assert.True(producer.Equals(copy));
    }
}
