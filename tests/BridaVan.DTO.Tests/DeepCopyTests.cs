using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Overrides;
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
        Assert.NotSame(original.PolicyTransactions[0], copy.PolicyTransactions[0]);
        Assert.NotSame(original.PolicyTransactions[0].CommissionTransactions[0], copy.PolicyTransactions[0].CommissionTransactions[0]);

        copy.PolicyTransactions[0].CommissionTransactions[0].AgreementORDue = 999m;
        Assert.Equal(125.50m, original.PolicyTransactions[0].CommissionTransactions[0].AgreementORDue);
        Assert.True(copy != original);
    }

    [Fact]
    public void OverrideResultClonesKeepStringAndNumberValues()
    {
        var commissionOverride = new OverrideResult { OverrideType = "PayToLevel", OverrideTypeValue = "Level A", AdjustedOverrideTypeValue = 12.5m, Premium = 100m };
        var bonusOverride = new BonusOverrideResult { OverrideType = "BIKeeps", OverrideTypeValue = 25, AdjustedOverrideTypeValue = "Level B", Formula = "x", ProductBonusRate = 2m };

        var commissionCopy = (OverrideResult) commissionOverride.Clone();
        var bonusCopy = (BonusOverrideResult) bonusOverride.Clone();

        Assert.Equal("Level A", (string) commissionCopy.OverrideTypeValue);
        Assert.Equal(12.5m, (decimal) commissionCopy.AdjustedOverrideTypeValue);
        Assert.True(commissionOverride.Equals(commissionCopy));
        Assert.Equal(25m, (decimal) bonusCopy.OverrideTypeValue);
        Assert.Equal("Level B", (string) bonusCopy.AdjustedOverrideTypeValue);
        Assert.True(bonusOverride.Equals(bonusCopy));
    }

    [Fact]
    public void PaidProducerCloneKeepsAlternateProducerId()
    {
        var producer = new PaidProducer { ProducerId = "A-1", AlternateProducerId = "ALT-1", CommissionAmount = 10m };
        var copy = (PaidProducer) producer.Clone();

        Assert.Equal("ALT-1", copy.AlternateProducerId);
        Assert.True(producer.Equals(copy));
    }
}
