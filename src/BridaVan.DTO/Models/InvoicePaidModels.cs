/*
 * Holds the outcome of a job that moves commission transactions from invoiced to paid status, and
 * renders that outcome as HTML tables for a report message. Rows of invoice number, transaction id
 * and status are grouped into categories, using nested category and row classes. Both output
 * properties rebuild their HTML by string concatenation on every read. HTMLOutputV2 reads the two
 * named categories and the not-in-database list, while HTMLOutput walks the general
 * ReportCategories list. InvoiceTransactionLinkDTO pairs an invoice number with a commission
 * transaction id.
 */
using System.Collections.Generic;

namespace BridaVan.DTO.Models
{
    public class InvoicePaidReport
    {
        /// <summary>
        /// Both lists start empty so callers can add to them at once and the Count checks below
        /// read zero; the two named category properties are not created here and stay null until
        /// assigned.
        /// </summary>
        public InvoicePaidReport()
        {
            this.ReportCategories = new List<InvoicePaidReportCategory>();
            this.InvoicesNotInDatabase = new List<string>();
        }
        public List<InvoicePaidReportCategory> ReportCategories { get; set; }
        public int TotalNumberOfInvoices { get; set; }
        public List<string> InvoicesNotInDatabase { get; set; }
        public InvoicePaidReportCategory TransactionsNotInProperStatus { get; set; }
        public InvoicePaidReportCategory InvoicesWithImproperFormat { get; set; }
        /// <summary>
        /// Shows a section only when its source has entries; when none do, the table and footnotes
        /// are left out and a single success line follows the totals.
        /// </summary>
        public string HTMLOutputV2
        {
            get
            {
                var str = $"Job for moving commission transactions from invoiced to paid status finished running.<br><br>";
                str += $"{TotalNumberOfInvoices} total invoice numbers in file.<br><br>";
                // The improper-format category is read through ?., so it may stay null: then `null
                // > 0` is false and that category counts as empty.
                if (InvoicesNotInDatabase.Count > 0 || TransactionsNotInProperStatus.PolicyTransactionReportStatuses.Count > 0 || InvoicesWithImproperFormat?.PolicyTransactionReportStatuses.Count > 0)
                {
                    str += "<b>The following were not processed and may need to be addressed / reprocessed:</b><br><br>";
                    str += "<table>";

                    if (InvoicesWithImproperFormat?.PolicyTransactionReportStatuses.Count > 0)
                    {
                        str += "<tr>";
                        str += $"<td colspan=\"3\"><b>Invoices with improper format:</b></td>";
                        str += "</tr>";
                        foreach (var policyInvoiceReportStatus in InvoicesWithImproperFormat.PolicyTransactionReportStatuses)
                        {
                            str += "<tr>";
                            // This section and the not-in-database one put one value per row
                            // across all three columns, while the status section below fills three
                            // separate cells.
                            str += $"<td colspan=\"3\">{policyInvoiceReportStatus.InvoiceNumber}</td>";
                            str += "</tr>";
                        }
                        // An empty spacer row separates this section from the next one.
                        str += "<tr><td colspan=\"3\">&nbsp;</td></tr>";
                    }

                    if (InvoicesNotInDatabase.Count > 0)
                    {
                        str += "<tr>";
                        str += $"<td colspan=\"3\"><b>Invoices not in database:</b></td>";
                        str += "</tr>";
                        foreach (var invoice in InvoicesNotInDatabase)
                        {
                            str += "<tr>";
                            str += $"<td colspan=\"3\">{invoice}</td>";
                            str += "</tr>";
                        }
                        str += "<tr><td colspan=\"3\">&nbsp;</td></tr>";
                    }

                    // No spacer row follows this section because it is the last one before the
                    // table closes.
                    if (TransactionsNotInProperStatus.PolicyTransactionReportStatuses.Count > 0)
                    {
                        str += "<tr>";
                        str += $"<td colspan=\"3\"><b>Transactions not in Invoiced or Paid status:</b></td>";
                        str += "</tr>";
                        foreach (var policyInvoiceReportStatus in TransactionsNotInProperStatus.PolicyTransactionReportStatuses)
                        {
                            str += "<tr>";
                            str += $"<td>{policyInvoiceReportStatus.InvoiceNumber}</td>";
                            str += $"<td>{policyInvoiceReportStatus.PolicyTransactionId}</td>";
                            str += $"<td>{policyInvoiceReportStatus.Status}</td>";
                            str += "</tr>";
                        }

                    }

                    str += "</table><br>";
                    // These footnotes are added only when at least one section was listed above.
                    str += "*'Invoices not processed' means that the invoice number was not found in the database. As an example, this could be due to a transposition error (like '20199008...' instead of '20190908...'). This invoice would not be found and therefore would not process.<br>";
                    str += "*Each transaction in an invoice should only ever be in either Invoiced or Paid status. If a transaction is listed in the 'Transactions not in Invoiced or Paid status' category, then the transaction (at the time the job ran) was not in Invoiced or Paid status. All other transactions in the given invoice will process.<br>";
                }
                else
                {
                    str += "<b>All transactions in all invoices processed without failure.</b>";
                }

                return str;
            }
        }
        /// <summary>
        /// Each category with at least one row gets a bold header row and then one three-cell row
        /// per entry; empty categories add nothing, so an empty or all-empty list yields just
        /// "&lt;table&gt;&lt;/table&gt;".
        /// </summary>
        public string HTMLOutput
        {
            get
            {
                var str = "<table>";
                foreach (var reportCategory in ReportCategories)
                {
                    if (reportCategory.PolicyTransactionReportStatuses.Count > 0)
                    {
                        str += "<tr>";
                        str += $"<td colspan=\"3\"><b>{reportCategory.Category}:</b></td>";
                        str += "</tr>";
                        foreach (var policyInvoiceReportStatus in reportCategory.PolicyTransactionReportStatuses)
                        {
                            str += "<tr>";
                            str += $"<td>{policyInvoiceReportStatus.InvoiceNumber}</td>";
                            str += $"<td>{policyInvoiceReportStatus.PolicyTransactionId}</td>";
                            str += $"<td>{policyInvoiceReportStatus.Status}</td>";
                            str += "</tr>";
                        }
                        str += "<tr><td colspan=\"3\">&nbsp;</td></tr>";
                    }
                }
                str += "</table>";
                return str;
            }
        }
        /// <summary>
        /// Both constructors create an empty row list; the parameterless one leaves Category null,
        /// which HTMLOutput would print as a header of just a colon.
        /// </summary>
        public class InvoicePaidReportCategory
        {
            public InvoicePaidReportCategory()
            {
                this.PolicyTransactionReportStatuses = new List<PolicyTransactionReportStatus>();
            }
            public InvoicePaidReportCategory(string category)
            {
                this.Category = category;
                this.PolicyTransactionReportStatuses = new List<PolicyTransactionReportStatus>();
            }

            public string Category { get; set; }
            public List<PolicyTransactionReportStatus> PolicyTransactionReportStatuses { get; set; }

            public class PolicyTransactionReportStatus
            {
                /// <summary>
                /// For rows that have only an invoice number: the id and status become empty
                /// strings, so three-column rendering shows empty cells rather than null values.
                /// </summary>
                public PolicyTransactionReportStatus(string invoiceNumber)
                {
                    this.InvoiceNumber = invoiceNumber;
                    this.PolicyTransactionId = "";
                    this.Status = "";
                }
                public PolicyTransactionReportStatus(string invoiceNumber, string policyTransactionId, string status)
                {
                    InvoiceNumber = invoiceNumber;
                    PolicyTransactionId = policyTransactionId;
                    Status = status;
                }

                public string InvoiceNumber { get; set; }
                public string PolicyTransactionId { get; set; }
                public string Status { get; set; }
            }
        }
    }

    public class InvoiceTransactionLinkDTO
    {
        public string InvoiceNumber { get; set; }
        public string CommissionTransactionId { get; set; }
    }
}
