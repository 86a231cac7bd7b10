/*
 * Holds the settings for a monthly report run: two date ranges, a pair of end dates in
 * PreviouslyReportedRemovalCriteria, and an Excel file name, which IsValid checks.
 */
using System;

namespace BridaVan.DTO.Models.Reports
{
    public class MonthlyReportCriteria
    {
        // data related criteria
        public DateTime StatusMoveRangeStart { get; set; }
        public DateTime StatusMoveRangeEnd { get; set; }

        public DateTime TransactionDateRangeStart { get; set; }
        public DateTime TransactionDateRangeEnd { get; set; }

        public PreviouslyReportedRemovalCriteria PreviouslyReportedRemovalCriteria { get; set; }

        // file and display
        public string ExcelFileName { get; set; }

        /// <summary>
        /// Returns false for a null, empty or whitespace-only file name, or for a range whose start
        /// is after its end. A range with equal start and end passes, and the nested
        /// PreviouslyReportedRemovalCriteria is not examined.
        /// </summary>
        public bool IsValid()
        {
            if(string.IsNullOrWhiteSpace(ExcelFileName))
            {
                return false;
            }

            if(StatusMoveRangeStart > StatusMoveRangeEnd)
            {
                return false;
            }

            if(TransactionDateRangeStart > TransactionDateRangeEnd)
            {
                return false;
            }

            return true;
        }
    }

    public class PreviouslyReportedRemovalCriteria
    {
        public DateTime TransactionRangeEndDate { get; set; }
        public DateTime StatusMoveRangeEndDate { get; set; }
    }
}
