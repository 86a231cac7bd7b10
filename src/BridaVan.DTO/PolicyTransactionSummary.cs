/*
 * Flattens one policy transaction into a single record. It holds policy and product identifiers,
 * the agents and agencies involved, and paired amount and percent figures. It also holds the
 * workflow status with its category and trigger, key dates, errors and notes, and ids linking it
 * to commission transactions and invoices. It has no logic, so every value comes from whoever
 * fills it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Text.Json.Serialization;
using BridaVan.DTO.Models.Transactions;
using BridaVan.Workflows;

namespace BridaVan.DTO
{
    public class PolicyTransactionSummary
    {
        public Guid PolicyTransactionId { get; set; }
        public string Carrier { get; set; }
        public string LineOfBusiness { get; set; }
        public string PolicyNumber { get; set; }
        public DateTime? IssueDate { get; set; }
        public string ProductName { get; set; }
        public string WritingAgentNumber { get; set; }
        public string WritingAgentName { get; set; }
        public string TopUpline { get; set; }
        public string BrokerDealer { get; set; }
        public string PrimaryWholesaler { get; set; }
        public string LAM { get; set; }
        public string Owner { get; set; }
        public string MarketingAgreement { get; set; }
        public DateTime? TransactionDate { get; set; }
        /// <summary>
        /// Every money figure from here on is a nullable decimal, so null means not set and stays
        /// distinct from a recorded zero. Most come as an Amount and Percent pair for the same
        /// component.
        /// </summary>
        public decimal? Premium { get; set; }
        public decimal? BridaVanReceived { get; set; }
        public decimal? TotalAllInORAmount { get; set; }
        public decimal? TotalAllInORPercent { get; set; }
        public decimal? CurrentBonusAmount { get; set; }
        public decimal? CurrentBonusPercent { get; set; }
        public decimal? BDFromCarrierAmount { get; set; }
        public decimal? BDFromCarrierPercent { get; set; }
        public decimal? BDFromBIAmount { get; set; }
        public decimal? BDFromBIPercent { get; set; }
        public decimal? TotalLeftForCalcAmount { get; set; }
        public decimal? TotalLeftForCalcPercent { get; set; }
        public decimal? ORFromCarrierAmount { get; set; }
        public decimal? ORFromCarrierPercent { get; set; }
        public decimal? AgreementORDueAmount { get; set; }
        public decimal? AgreementORDuePercent { get; set; }
        public decimal? BonusDueAmount { get; set; }
        public decimal? BonusDuePercent { get; set; }
        public decimal? BonusAccrualAmount { get; set; }
        public decimal? BonusAccrualPercent { get; set; }
        public decimal? TotalDueAmount { get; set; }
        public decimal? TotalDuePercent { get; set; }
        /// <summary>
        /// Status uses the State enum nested in ValidateOverrideCalculationsWorkflow, while
        /// StatusCategory and AdjustmentTransactionTrigger stay plain strings.
        /// </summary>
        public ValidateOverrideCalculationsWorkflow.State Status { get; set; }
        public string StatusCategory { get; set; }
        public string AdjustmentTransactionTrigger { get; set; }
        public string ClientName { get; set; }
        public DateTime? HierarchyMatchDate { get; set; }
        public DateTime? SignedDate { get; set; }
        public DateTime? HOReceivedDate { get; set; }
        /// <summary>
        /// SplitPercentage and CommissionIssueAge are nullable like the figures above, so an
        /// unknown value stays null rather than becoming zero.
        /// </summary>
        public decimal? SplitPercentage { get; set; }
        public string CommissionOption { get; set; }
        public int? CommissionIssueAge { get; set; }
        public string StateJurisdiction { get; set; }
        public string TopUplineAgency { get; set; }
        /// <summary>
        /// Errors, CommissionTransactionIds and InvoiceNumbers may be null as well as empty, since
        /// nothing here initializes them.
        /// </summary>
        public List<Error> Errors { get; set; }
        public string Notes { get; set; }
        public string AgencyHierarchy { get; set; }
        public List<string> CommissionTransactionIds { get; set; }
        public List<string> InvoiceNumbers { get; set; }
        public DateTime? TPRDate { get; set; }
        public string WritingAgentContactId { get; set; }
        public decimal? ExpectedBonusAmount { get; set; }
        public decimal? ExpectedBonusPercent { get; set; }
        public DateTime? OriginalTransactionDate { get; set; }
    }
}
