/*
 * Presents a flattened view of one producer commission. It adds read-only string forms of the
 * issue date, the distinct error messages and the invoice numbers, plus a severity derived from
 * Errors alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BridaVan.DTO

{
    public class ProducerCommissionSummary
    {
        [JsonPropertyName("id")]
        [JsonProperty(PropertyName = "id")]
        public Guid Id { get; set; }
        public string CarrierName { get; set; }
        public string LineOfBusiness { get; set; }
        public string TopUpline { get; set; }
        public string PolNumber { get; set; }
        public DateTime? IssueDate { get; set; }

        /// <summary>
        /// Null when IssueDate is null. The '/' in the format is the current culture's date
        /// separator, so the text can vary by culture.
        /// </summary>
        public string IssueDateAsString => IssueDate?.ToString("MM/dd/yyyy");
        public string InternalProductName { get; set; }
        public string WritingAgentNumber { get; set; }
        public string WritingAgentName { get; set; }
        public string WritingAgentOwnerName { get; set; }
        public string BrokerDealer { get; set; }
        public List<Error> Errors { get; set; }

        /// <summary>
        /// Keeps the first error for each distinct message, so messages A, B, A give A and B, and
        /// ErrorMessagesString then gives "A, B". Null when Errors is null.
        /// </summary>
        public List<string> ErrorMessages => Errors?.DistinctBy(x => x.Message).Select(x => x.Message).ToList();

        public string ErrorMessagesString => ErrorMessages != null ? string.Join(", ", ErrorMessages) : null;

        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
        [Newtonsoft.Json.JsonConverter( typeof(StringEnumConverter))]
        public SeverityLevel SeverityLevel
        {
            // Same Error, Warning, Info precedence as ProducerCommission, but with no transaction
            // fallback. Returns None when Errors is null or holds none of these.
            get
            {
                if (Errors != null)
                {
                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Error).ToList().Count > 0)
                    {
                        return SeverityLevel.Error;
                    }

                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Warning).ToList().Count > 0)
                    {
                        return SeverityLevel.Warning;
                    }

                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Info).ToList().Count > 0)
                    {
                        return SeverityLevel.Info;
                    }
                }

                return SeverityLevel.None;
            }
        }

        public List<string> InvoiceNumbers { get; set; }

        /// <summary>
        /// Null when InvoiceNumbers is null, and an empty string when it is empty.
        /// </summary>
        public string InvoiceNumbersString => InvoiceNumbers != null ? string.Join(", ", InvoiceNumbers) : null;
    }
}
