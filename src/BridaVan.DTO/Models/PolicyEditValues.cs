/*
 * Carries the editable policy fields (hierarchy match date, issue date, split percentage,
 * commission option, issue age, state and state code) as nullable values, so an unset field stays
 * null.
 */
using System;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models
{
    public class PolicyEditValues
    {
        public DateTime? HierarchyMatchDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public decimal? SplitPercentage { get; set; }
        public string CommissionOption { get; set; }
        public int? CommissionIssueAge { get; set; }
        public string State { get; set; }
        public string StateCode { get; set; }
    }
}
