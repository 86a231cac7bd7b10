/*
 * Flat row combining a policy's identity and transaction details with the amounts from override
 * and bonus calculations and a ValidateOverrideCalculationsWorkflow state; it holds data only,
 * with no logic.
 */
using BridaVan.Workflows;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BridaVan.DTO.Models
{
    public class PolicyInfoPlusTransaction
    {
        public string CarrierName { get; set; }
        public Guid ProducerCommissionId { get; set; }
        public Guid PolicyTransactionId { get; set; }
        /// <summary>
        /// CommissionTransactionId is a string, while the other ids here are Guids.
        /// </summary>
        public String CommissionTransactionId { get; set; }
        public Guid AccountOrContactID { get; set; }
        public string AgencyName { get; set; }
        public string AgentName { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string WritingAgentName { get; set; }
        public string LineOfBusiness { get; set; }
        public DateTime? IssueDate { get; set; }
        public string PolicyNumber { get; set; }
        public string ProductName { get; set; }
        public string ClientName { get; set; }
        public decimal? Premium { get; set; }
        public string BrokerDealer { get; set; }
        /// <summary>
        /// Uses the state type nested in ValidateOverrideCalculationsWorkflow, so changes to that
        /// type change what this property can hold.
        /// </summary>
        public ValidateOverrideCalculationsWorkflow.State Status { get; set; }
        public string MarketingAgreement { get; set; }
        /// <summary>
        /// The calculated amounts are non-nullable decimals, so an unset amount reads as 0, whereas
        /// Premium can be null.
        /// </summary>
        public Decimal TotalAllInOR { get; set; }
        public Decimal AppliedCarrierBonus { get; set; }
        public Decimal ExpectedBonus { get; set; }
        public Decimal BDFromCarrier { get; set; }
        public Decimal BDFromBI { get; set; }
        public Decimal TotalLeftForCalc { get; set; }
        public Decimal ORFromCarrier { get; set; }
        public Decimal AgreementORDue { get; set; }
        public Decimal BonusDue { get; set; }
        public Decimal TotalDue { get; set; }
        public Decimal BonusAccrual { get; set; }
        public String TopUpline { get; set; }
        public Decimal BIOverrideReceived { get; set; }
        public DateTime? HierarchyMatchDate { get; set; }
        public string NormalizedJurisdiction { get; set; }
        public string CommissionOption { get; set; }
        public string CommissionType { get; set; }
        /// <summary>
        /// Non-nullable, so an unset timestamp reads as DateTime.MinValue.
        /// </summary>
        public DateTime StatusChangedTimeStamp { get; set; }
        public string InvoiceNumber { get; set; }


    }
}
