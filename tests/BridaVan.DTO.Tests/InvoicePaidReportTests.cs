/*
 * Checks the HTML that an invoice-paid report builds: a count line, then either an all-clear
 * sentence or a table of problem categories, plus a plain table of the report categories that have
 * rows. Report() builds a fresh report with two empty problem categories. The not-in-database list
 * is added to without being set, so a new report already has it.
 */
using BridaVan.DTO.Models;
using Xunit;
using Category = BridaVan.DTO.Models.InvoicePaidReport.InvoicePaidReportCategory;
using Status = BridaVan.DTO.Models.InvoicePaidReport.InvoicePaidReportCategory.PolicyTransactionReportStatus;

namespace BridaVan.DTO.Tests;

public class InvoicePaidReportTests
{
    private const string Clean = "All transactions in all invoices processed without failure.";

    [Fact]
    public void CleanRunSaysAllProcessed()
    {
        var html = Report().HTMLOutputV2;

        Assert.Contains("3 total invoice numbers in file.", html);
        Assert.Contains(Clean, html);
        // No table is written when every problem list is empty.
        Assert.DoesNotContain("<table>", html);
    }

    [Fact]
    public void EachProblemListIsReported()
    {
        var improper = Report();
        // Each report gets exactly one problem so each section can be checked alone, and sections
        // for empty lists must stay out of the output.
        improper.InvoicesWithImproperFormat.PolicyTransactionReportStatuses.Add(new Status("2019-BAD"));
        var missing = Report();
        missing.InvoicesNotInDatabase.Add("20199008");
        var wrongStatus = Report();
        wrongStatus.TransactionsNotInProperStatus.PolicyTransactionReportStatuses.Add(new Status("20190908", "tx-1", "New"));

        // Invoice-only rows fill one cell spanning all three columns, while status rows give
        // invoice, transaction and status in three cells.
        Assert.Contains("<b>Invoices with improper format:</b></td></tr><tr><td colspan=\"3\">2019-BAD</td>", improper.HTMLOutputV2);
        Assert.Contains("<b>Invoices not in database:</b></td></tr><tr><td colspan=\"3\">20199008</td>", missing.HTMLOutputV2);
        Assert.Contains("<b>Transactions not in Invoiced or Paid status:</b></td></tr><tr><td>20190908</td><td>tx-1</td><td>New</td>", wrongStatus.HTMLOutputV2);
        foreach (var report in new[] { improper, missing, wrongStatus })
        {
            Assert.Contains("may need to be addressed / reprocessed", report.HTMLOutputV2);
            Assert.DoesNotContain(Clean, report.HTMLOutputV2);
        }
        Assert.DoesNotContain("Invoices not in database:", improper.HTMLOutputV2);
        Assert.DoesNotContain("Invoices with improper format:", missing.HTMLOutputV2);

        // A null category is skipped without failing, and the other section still prints.
        missing.InvoicesWithImproperFormat = null;
        Assert.Contains("<b>Invoices not in database:</b>", missing.HTMLOutputV2);
    }

    [Fact]
    public void HtmlOutputListsOnlyCategoriesWithRows()
    {
        var report = Report();
        var paid = new Category("Moved to Paid");
        paid.PolicyTransactionReportStatuses.Add(new Status("20190908", "tx-1", "Paid"));
        report.ReportCategories.Add(paid);
        // The empty Skipped category is left out, and each listed category ends with a blank
        // spacer row.
        report.ReportCategories.Add(new Category("Skipped"));

        Assert.Equal("<table><tr><td colspan=\"3\"><b>Moved to Paid:</b></td></tr><tr><td>20190908</td><td>tx-1</td><td>Paid</td></tr><tr><td colspan=\"3\">&nbsp;</td></tr></table>", report.HTMLOutput);
    }

    private static InvoicePaidReport Report() => new()
    {
        TotalNumberOfInvoices = 3,
        TransactionsNotInProperStatus = new Category("Transactions not in Invoiced or Paid status"),
        InvoicesWithImproperFormat = new Category("Invoices with improper format")
    };
}
