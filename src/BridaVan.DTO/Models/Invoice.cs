/*
 * Describes one invoice: header details, per-carrier totals, the commission transaction ids it
 * covers and a revision number.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models
{
    public class Invoice
    {
        /// <summary>
        /// Both attributes are set so that System.Text.Json and Newtonsoft.Json each read and write
        /// this as partitionId. Id below likewise maps to id, while the other properties keep their
        /// own names.
        /// </summary>
        [JsonPropertyName("partitionId")]
        [JsonProperty(PropertyName = "partitionId")]
        public string PartitionId { get; set; }

        [JsonPropertyName("id")]
        [JsonProperty(PropertyName = "id")]
        public Guid Id { get; set; }
        public string InvoiceNumber { get; set; }

        public DateTime? InvoiceDate { get; set; }
        public Guid AccountOrContactID { get; set; }
        public string AgencyName { get; set; }
        public string AgentName { get; set; }

        public List<InvoiceCarrierTotals> CarrierTotals { get; set; }

        public List<string> CommissionTransactionIds { get; set; }
        public int? RevisionNumber { get; set; }

        public InvoiceType InvoiceType { get; set; }
    }
}
