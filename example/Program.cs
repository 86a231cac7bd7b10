/*
 * Builds one commission graph in memory: a producer commission with one policy transaction, which
 * holds one commission transaction. It then prints values the initializer never sets, compares a
 * clone with the original and writes the whole graph as indented JSON.
 */
using System;
using System.Collections.Generic;
using BridaVan.DTO;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Transactions;
using Newtonsoft.Json;

var agreement = new MarketingAgreement
{
    AccountName = "North Agency",
    NonBonusProductAgreementType = "PercentSplit",
    NonBonusProductAgreementTerm = 50m,
    BonusAgreementType = "None"
};
// The same HierarchyLevel instance is shared by the policy info, the policy transaction and the
// commission transaction, so a change to it shows in all three.
var level = new HierarchyLevel { CarrierContractDetailID = Guid.NewGuid(), AgencyName = "North Agency", ContractName = "North Contract", Depth = 1, MarketingAgreement = agreement };
var transactionId = Guid.NewGuid();

var commission = new ProducerCommission
{
    Id = Guid.NewGuid(),
    PolicyInfo = new PolicyInfo { PolNumber = "P-1001", CarrierName = "Example Life", HierarchyLevels = new List<HierarchyLevel> { level } },
    PolicyTransactions = new List<PolicyTransaction>
    {
        new PolicyTransaction
        {
            PolicyTransactionId = transactionId,
            Premium = 10000m,
            HierarchyLevels = new List<HierarchyLevel> { level },
            Errors = new List<Error> { new Error { Message = "Bonus rate not found", SeverityLevel = SeverityLevel.Warning } },
            CommissionTransactions = new List<CommissionTransaction>
            {
                new CommissionTransaction
                {
                    // Reuses the parent's transactionId, so the commission transaction carries the
                    // same id as the policy transaction that holds it.
                    PolicyTransactionId = transactionId,
                    Index = 1,
                    HierarchyLevel = level,
                    AppliedMarketingAgreements = new List<string> { agreement.NonBonusProductAgreementFriendlyName, agreement.BonusAgreementFriendlyName },
                    AgreementORDue = 125.50m,
                    BonusDue = 40.25m
                }
            }
        }
    }
};

// Index 0 is valid because each list above is built with exactly one element.
var commissionTransaction = commission.PolicyTransactions[0].CommissionTransactions[0];
Console.WriteLine($"SeverityLevel: {commission.SeverityLevel}");
Console.WriteLine($"MarketingAgreementFriendlyNames: {string.Join(" | ", commission.MarketingAgreementFriendlyNames)}");
Console.WriteLine($"CommissionTransactionId: {commissionTransaction.CommissionTransactionId}");
Console.WriteLine($"TotalDue: {commissionTransaction.TotalDue}");
Console.WriteLine($"Clone() == original: {(ProducerCommission) commission.Clone() == commission}");
// With default settings, Newtonsoft writes the shared level once per reference, so it appears
// three times in the JSON.
Console.WriteLine(JsonConvert.SerializeObject(commission, Formatting.Indented));
