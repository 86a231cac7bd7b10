/*
 * Wraps a list of ProducerCommission records with a page total and counts for all records, rate
 * lookup errors, hierarchy match errors and successes.
 */
using System.Collections.Generic;

namespace BridaVan.DTO
{
    public class ProducerCommissionDTO
    {
        public decimal? TotalPages { get; set; }
        public int Count { get; set; }
        public int RateLookupErrorCount { get; set; }
        public int HierarchyMatchErrorCount { get; set; }
        public int SuccessCount { get; set; }
        public List<ProducerCommission> Commissions { get; set; }
    }
}
