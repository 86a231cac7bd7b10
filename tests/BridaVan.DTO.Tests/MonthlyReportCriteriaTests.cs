/*
 * Checks that monthly report criteria are valid only with a non-blank Excel file name and, for
 * both date ranges, a start that is not after the end.
 */
using System;
using BridaVan.DTO.Models.Reports;
using Xunit;

namespace BridaVan.DTO.Tests;

public class MonthlyReportCriteriaTests
{
    [Fact]
    public void ValidOnlyWithAFileNameAndForwardRanges()
    {
        Assert.True(Criteria().IsValid());

        var noFile = Criteria();
        // A name made only of whitespace counts as missing.
        noFile.ExcelFileName = " ";
        Assert.False(noFile.IsValid());

        var statusReversed = Criteria();
        // A start a day past the range's end makes that range run backwards, and each range is
        // checked on its own.
        statusReversed.StatusMoveRangeStart = new DateTime(2026, 2, 1);
        Assert.False(statusReversed.IsValid());

        var transactionReversed = Criteria();
        transactionReversed.TransactionDateRangeStart = new DateTime(2026, 2, 1);
        Assert.False(transactionReversed.IsValid());
    }

    private static MonthlyReportCriteria Criteria() => new()
    {
        ExcelFileName = "monthly.xlsx",
        StatusMoveRangeStart = new DateTime(2026, 1, 1),
        StatusMoveRangeEnd = new DateTime(2026, 1, 31),
        TransactionDateRangeStart = new DateTime(2026, 1, 1),
        TransactionDateRangeEnd = new DateTime(2026, 1, 31)
    };
}
