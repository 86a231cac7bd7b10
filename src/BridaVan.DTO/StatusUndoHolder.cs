/*
 * Holds a policy transaction's previous state, category and trigger list, keyed by its transaction
 * id.
 */
using System;
using System.Collections.Generic;
namespace BridaVan.DTO
{
    public class StatusUndoHolder
    {
        public Guid PolicyTransactionId { get; set; }
        public string PreviousState { get; set; }
        public string PreviousCategory { get; set; }
        public List<string> PreviousTriggers { get; set; }
    }
}
