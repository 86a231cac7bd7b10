/*
 * Checks how a producer commission gathers errors from its policy info and from every transaction,
 * and how it takes the worst severity among them. Also checks how a summary reduces its errors and
 * invoice numbers to display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BridaVan.DTO.Tests;

public class ErrorsAndSeverityTests
{
    [Fact]
    public void ErrorsJoinPolicyInfoAndEveryTransaction()
    {
        var commission = Sample.Commission();
        commission.PolicyInfo.Errors.Add(new Error { Message = "No writing agent", SeverityLevel = SeverityLevel.Info });
        var second = Sample.Transaction();
        second.Errors[0].Message = "Hierarchy not matched";
        commission.PolicyTransactions.Add(second);

        // Policy info errors come first, then each transaction's in list order. A commission with
        // nothing set yields an empty sequence rather than null or an exception.
        Assert.Equal(new[] { "No writing agent", "Bonus rate not found", "Hierarchy not matched" }, commission.Errors.Select(e => e.Message));
        Assert.Empty(new ProducerCommission().Errors);

        // A transaction whose error list is null is skipped, not treated as a failure.
        commission.PolicyTransactions[0].Errors = null;
        Assert.Equal(new[] { "No writing agent", "Hierarchy not matched" }, commission.Errors.Select(e => e.Message));
    }

    [Fact]
    public void SeverityLevelTakesTheWorst()
    {
        var commission = Sample.Commission();
        // The sample's one warning is removed so the climb starts from None. Each later step adds
        // a worse error, and the result follows the worst so far: None, Info, Warning, Error.
        commission.PolicyTransactions[0].Errors.Clear();
        Assert.Equal(SeverityLevel.None, commission.SeverityLevel);

        commission.PolicyInfo.Errors.Add(new Error { Message = "a", SeverityLevel = SeverityLevel.Info });
        Assert.Equal(SeverityLevel.Info, commission.SeverityLevel);

        commission.PolicyTransactions[0].Errors.Add(new Error { Message = "b", SeverityLevel = SeverityLevel.Warning });
        Assert.Equal(SeverityLevel.Warning, commission.SeverityLevel);

        commission.PolicyInfo.Errors.Add(new Error { Message = "c", SeverityLevel = SeverityLevel.Error });
        Assert.Equal(SeverityLevel.Error, commission.SeverityLevel);
    }

    [Fact]
    public void SummaryRollsUpMessagesInvoicesAndIssueDate()
    {
        var summary = new ProducerCommissionSummary
        {
            Errors = new List<Error>
            {
                new() { Message = "Rate not found", SeverityLevel = SeverityLevel.Warning },
                new() { Message = "Rate not found", SeverityLevel = SeverityLevel.Error },
                new() { Message = "Late statement", SeverityLevel = SeverityLevel.Info }
            },
            InvoiceNumbers = new List<string> { "INV-1", "INV-2" },
            IssueDate = new DateTime(2026, 3, 7)
        };

        // Messages are de-duplicated in first-seen order, so the repeated text appears once
        // although its two entries differ in severity. Lists are joined with a comma and a space,
        // and the issue date prints as month/day/year with leading zeros.
        Assert.Equal(new[] { "Rate not found", "Late statement" }, summary.ErrorMessages);
        Assert.Equal("Rate not found, Late statement", summary.ErrorMessagesString);
        Assert.Equal("INV-1, INV-2", summary.InvoiceNumbersString);
        Assert.Equal("03/07/2026", summary.IssueDateAsString);
        Assert.Equal(SeverityLevel.Error, summary.SeverityLevel);
        // With no errors, the joined text is null, not empty.
        Assert.Null(new ProducerCommissionSummary().ErrorMessagesString);
    }
}
