/*
 * Carries a transaction id with an assumed current status, a trigger and a trigger category.
 */
using System;

namespace BridaVan.DTO
{
    public class TransactionTriggerInputFilterDTO
    {
        public Guid TransactionId { get; set; }
        public string AssumedCurrentStatus { get; set; }
        public string Trigger { get; set; }
        public string TriggerCategory { get; set; }
    }
}
