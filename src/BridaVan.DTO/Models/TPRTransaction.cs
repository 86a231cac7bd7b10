/*
 * Carries one flat row of a policy transaction: carrier, writing agent, policy, client and premium
 * details, along with the computed bonus and override amounts. Dates, premium and duration are
 * nullable because they may be unknown. The amount fields are plain decimals and default to zero.
 */
namespace BridaVan.DTO.Models
{
	using System;

	using static BridaVan.Workflows.ValidateOverrideCalculationsWorkflow;

	public class TPRTransaction
	{
		public string CarrierName { get; set; }
		public DateTime? TransactionDate { get; set; }
		public string TopUpline { get; set; }
		public string WritingAgentContactNumber { get; set; }
		public string WritingAgentName { get; set; }
		public string WritingAgentNumber { get; set; }
		public string LineOfBusiness { get; set; }
		public DateTime? IssueDate { get; set; }
		public string PolicyNumber { get; set; }
		public string ProductName { get; set; }
		public string ClientName { get; set; }
		public decimal? Premium { get; set; }
		public int? Duration { get; set; }
		public string BrokerDealer { get; set; }
		public string RIA { get; set; }
		/// <summary>
		/// State comes in through the static import of the ValidateOverrideCalculationsWorkflow
		/// type.
		/// </summary>
		public State Status { get; set; }
		public Guid PolicyTransactionId { get; set; }
		public DateTime StatusChangedTimeStamp { get; set; }
		public decimal BridaVanReceived { get; set; }
		public decimal CurrentBonus { get; set; }
		public decimal BDFromBI { get; set; }
		public decimal ORToWSDue { get; set; }
		public decimal BonusDue { get; set; }
		public decimal ExpectedBonus { get; set; }
		public decimal BonusAccrual { get; set; }
	}
}
