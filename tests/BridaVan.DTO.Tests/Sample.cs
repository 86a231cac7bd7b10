/*
 * Builds the test fixtures as a nested tree. A commission holds policy info and a transaction, the
 * transaction holds a commission transaction and a hierarchy level, and each level holds an
 * agreement. Fixed ids let separately built objects compare equal, and tests can change their own
 * copy without affecting others.
 */
using System;
using System.Collections.Generic;
using BridaVan.DTO;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Transactions;

namespace BridaVan.DTO.Tests;

// Builds the same producer commission anew on every call, as two callers would build it apart.
public static class Sample
{
    /// <summary>
    /// Fixed ids keep ids matching across separately built samples and let the JSON tests expect
    /// known strings.
    /// </summary>
    public static readonly Guid CommissionId = new("11111111-1111-1111-1111-111111111111");
    public static readonly Guid TransactionId = new("22222222-2222-2222-2222-222222222222");
    public static readonly Guid DetailId = new("33333333-3333-3333-3333-333333333333");

    /// <summary>
    /// The account name is the first choice for the applied-agreement label, and the bonus type
    /// None gives fixed wording.
    /// </summary>
    public static MarketingAgreement Agreement() => new()
    {
        AccountName = "North Brokerage",
        NonBonusProductAgreementType = "PercentSplit",
        NonBonusProductAgreementTerm = 50m,
        BonusAgreementType = "None"
    };

    public static HierarchyLevel Level() => new()
    {
        CarrierContractDetailID = DetailId,
        AgencyName = "North Agency",
        ContractName = "North Contract",
        Depth = 1,
        CommissionRate = 1.5m,
        MarketingAgreement = Agreement()
    };

    /// <summary>
    /// Shares the id used by Transaction(), so index 1 yields that id with the suffix -1. The two
    /// dues add up to 165.75.
    /// </summary>
    public static CommissionTransaction CommissionTransaction() => new()
    {
        PolicyTransactionId = TransactionId,
        Index = 1,
        HierarchyLevel = Level(),
        AppliedMarketingAgreements = new List<string> { "50% split" },
        AgreementORDue = 125.50m,
        BonusDue = 40.25m
    };

    /// <summary>
    /// The single warning error sets the commission's severity to Warning unless a test clears it
    /// or adds worse ones.
    /// </summary>
    public static PolicyTransaction Transaction() => new()
    {
        PolicyTransactionId = TransactionId,
        Premium = 100m,
        HierarchyLevels = new List<HierarchyLevel> { Level() },
        Errors = new List<Error> { new() { Message = "Bonus rate not found", SeverityLevel = SeverityLevel.Warning } },
        CommissionTransactions = new List<CommissionTransaction> { CommissionTransaction() }
    };

    public static ProducerCommission Commission() => new()
    {
        Id = CommissionId,
        PolicyInfo = new PolicyInfo
        {
            PolNumber = "P-1001",
            CarrierName = "Example Life",
            HierarchyLevels = new List<HierarchyLevel> { Level() }
        },
        PolicyTransactions = new List<PolicyTransaction> { Transaction() }
    };
}
