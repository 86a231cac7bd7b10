using System;
using Xunit;

namespace BridaVan.DTO.Tests;

public class ChangeDetectionTests
{
    [Fact]
    public void CommissionsBuiltApartAlikeAreEqual()
    {
        var first = Sample.Commission();
        var second = Sample.Commission();
        first.PolicyTransactions[0].Premium = 100.001m;
        second.PolicyTransactions[0].Premium = 100.004m;
        second.PolicyTransactions[0].CommissionType = "";
        second.PolicyInfo.HierarchyLevels[0].AgentName = "";

        Assert.True(first == second);
    }

    [Fact]
    public void OneRealDifferenceMakesCommissionsUnequal()
    {
        AssertUnequal(c => c.PolicyTransactions[0].Premium = 100.01m);
        AssertUnequal(c => c.PolicyTransactions[0].Errors[0].Message = "Rate not found");
        AssertUnequal(c => c.PolicyTransactions[0].CommissionTransactions[0].HierarchyLevel.CarrierContractDetailID = Guid.NewGuid());
    }

    [Fact]
    public void ShallowEqualsIgnoresIdsButNotAmounts()
    {
        var first = Sample.Transaction();
        var second = Sample.Transaction();
        second.PolicyTransactionId = Guid.NewGuid();

        Assert.True(first.ShallowEquals(second));
        Assert.False(first.Equals(second));

        second.Premium = 100.01m;
        Assert.False(first.ShallowEquals(second));
    }

    private static void AssertUnequal(Action<ProducerCommission> change)
    {
        var changed = Sample.Commission();
        change(changed);
        Assert.True(changed != Sample.Commission());
    }
}
