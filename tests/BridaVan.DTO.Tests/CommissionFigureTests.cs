/*
 * Checks derived figures on commission models: the composed transaction id, the total due, a
 * percentage rate from amount and basis, a bonus amount from rate and premium, and the top upline
 * chosen by depth.
 */
using System.Collections.Generic;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Overrides;
using Xunit;

namespace BridaVan.DTO.Tests;

public class CommissionFigureTests
{
    [Fact]
    public void CommissionTransactionIdAndTotalDue()
    {
        var transaction = Sample.CommissionTransaction();

        // The id joins the policy transaction id and the index with a dash. 125.50 agreement
        // override due plus 40.25 bonus due gives 165.75.
        Assert.Equal($"{Sample.TransactionId}-1", transaction.CommissionTransactionId);
        Assert.Equal(165.75m, transaction.TotalDue);

        // Without an index there is no id.
        transaction.Index = null;
        Assert.Null(transaction.CommissionTransactionId);
    }

    [Fact]
    public void CommissionRateCalculatedFromAmountAndBasis()
    {
        // 25 / 1000 = 0.025, shown as the percent 2.5. A zero basis gives 0 instead of a divide
        // error, and a missing amount or basis gives null.
        Assert.Equal(2.5m, new PaidProducer { CommissionAmount = 25m, PaymentBasisAmt = 1000m }.CommissionRateCalculated);
        Assert.Equal(0m, new PaidProducer { CommissionAmount = 25m, PaymentBasisAmt = 0m }.CommissionRateCalculated);
        Assert.Null(new PaidProducer { PaymentBasisAmt = 1000m }.CommissionRateCalculated);
        Assert.Null(new PaidProducer { CommissionAmount = 25m }.CommissionRateCalculated);
    }

    [Fact]
    public void AppliedCarrierBonusAmountIsRatePercentOfPremium()
    {
        // 1.5% of 20000 = 300.
        Assert.Equal(300m, new BonusOverrideResult { AppliedCarrierBonusRate = 1.5m, Premium = 20000m }.AppliedCarrierBonusAmount);
    }

    [Fact]
    public void TopUplineIsTheShallowestLevelOutsideTheGroup()
    {
        // Levels are listed out of depth order, so the result comes from depth, not position:
        // depth 0 is passed over and depth 1 wins over depth 2.
        var policy = new PolicyInfo
        {
            HierarchyLevels = new List<HierarchyLevel>
            {
                new() { Depth = 2, AgencyName = "South Agency", ContractName = "South Contract" },
                new() { Depth = 0, AgencyName = "Example Agency Group", ContractName = "Group Contract" },
                new() { Depth = 1, AgencyName = "North Agency", ContractName = "North Contract" }
            }
        };

        Assert.Equal("North Contract", policy.TopUpline);
        Assert.Equal("North Agency", policy.TopUplineAgency);
    }
}
