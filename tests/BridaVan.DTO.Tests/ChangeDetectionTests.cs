/*
 * Checks value equality and hashing of commission models. Rounding, blank-as-unset text and
 * ignored fields make separately built objects equal, while a real change in an amount, a message
 * or an id makes them unequal. Equal objects must also give equal hash codes, which hash-based
 * collections rely on.
 */
using System;
using System.Collections.Generic;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Overrides;
using Xunit;

namespace BridaVan.DTO.Tests;

public class ChangeDetectionTests
{
    [Fact]
    public void CommissionsBuiltApartAlikeAreEqual()
    {
        var first = Sample.Commission();
        var second = Sample.Commission();
        // 100.001 and 100.004 both round to 100.00, and an empty string compares equal to an unset
        // one, so these edits leave the commissions equal.
        first.PolicyTransactions[0].Premium = 100.001m;
        second.PolicyTransactions[0].Premium = 100.004m;
        second.PolicyTransactions[0].CommissionType = "";
        second.PolicyInfo.HierarchyLevels[0].AgentName = "";

        Assert.True(first == second);
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
    }

    [Fact]
    public void PartsEqualedLooselyHashAlike()
    {
        var first = new OverrideResult { OverrideProducer = Sample.Level(), BrokersRate = 1.501m, Errors = new List<string> { "x" } };
        // The second producer level carries only the detail id, and its paid producer is new
        // rather than unset. BrokersRate 1.501 and 1.499 both round to 1.50.
        var second = new OverrideResult { OverrideProducer = new HierarchyLevel { CarrierContractDetailID = Sample.DetailId }, PaidProducer = new PaidProducer(), BrokersRate = 1.499m, Errors = new List<string> { "x" } };
        var policy = Sample.Commission().PolicyInfo;
        var otherPolicy = Sample.Commission().PolicyInfo;
        // Carrier name is expected to stay out of policy equality, so differing names still
        // compare and hash alike.
        otherPolicy.CarrierName = "Example Life Insurance Co";

        Assert.True(first.Equals(second));
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.True(policy.Equals(otherPolicy));
        Assert.Equal(policy.GetHashCode(), otherPolicy.GetHashCode());
    }

    [Fact]
    public void OneRealDifferenceMakesCommissionsUnequal()
    {
        // 100.01 against 100 survives two-place rounding, unlike the edits in the first test.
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

        // ShallowEquals passes over the transaction id that full Equals compares, but it still
        // sees a changed premium.
        Assert.True(first.ShallowEquals(second));
        Assert.False(first.Equals(second));

        second.Premium = 100.01m;
        Assert.False(first.ShallowEquals(second));
    }

    private static void AssertUnequal(Action<ProducerCommission> change)
    {
        var changed = Sample.Commission();
        change(changed);
        // Compares against a freshly built sample, so the single change is the only difference.
        Assert.True(changed != Sample.Commission());
    }
}
