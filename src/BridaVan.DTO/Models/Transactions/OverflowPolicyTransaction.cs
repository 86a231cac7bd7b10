/*
 * Pairs a policy transaction with its policy details and a producer commission ID for storage.
 */
namespace BridaVan.DTO.Models.Transactions
{
	using System;

	using Newtonsoft.Json;

	using System.Text.Json.Serialization;

	public class OverflowPolicyTransaction
	{
		/// <summary>
		/// Id is serialized as "id" by both Newtonsoft and System.Text.Json. It reads
		/// PolicyTransaction.Id, so PolicyTransaction must be set before Id is read.
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		[JsonPropertyName("id")]
		public Guid Id => this.PolicyTransaction.Id;

		public Guid ProducerCommissionId { get; set; }
		public PolicyInfo PolicyInfo { get; set; }
		public PolicyTransaction PolicyTransaction { get; set; }
	}
}
