/*
 * Audit entry for one change to a producer commission's policy-level values: who made it, when,
 * and the old and new value of each editable field in paired _Old/_New properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BridaVan.DTO.Models
{
    public class PolicyLevelEdit
    {
        /// <summary>
        /// Key marks Id as the primary key of each entry.
        /// </summary>
        [Key]
        public int Id { get; set; }
        public Guid ProducerCommissionId { get; set; }
        public DateTime ChangedOn { get; set; }
        public string ChangedBy { get; set; }
        public DateTime? HierarchyMatchDate_Old { get; set; }
        public DateTime? HierarchyMatchDate_New { get; set; }
        public DateTime? IssueDate_Old { get; set; }
        public DateTime? IssueDate_New { get; set; }
        /// <summary>
        /// Stored as int?, while PolicyEditValues.SplitPercentage is decimal?, so a fractional
        /// split cannot be recorded here.
        /// </summary>
        public int? SplitPercentage_Old { get; set; }
        public int? SplitPercentage_New { get; set; }
        public string CommissionOption_Old { get; set; }
        public string CommissionOption_New { get; set; }
        public int? CommissionIssueAge_Old { get; set; }
        public int? CommissionIssueAge_New { get; set; }
        public string State_Old { get; set; }
        public string State_New { get; set; }
    }
}
