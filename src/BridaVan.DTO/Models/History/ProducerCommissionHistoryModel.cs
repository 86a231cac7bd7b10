/*
 * Has the same history record shape, but keeps both commission snapshots and the change event as
 * untyped Newtonsoft JObject trees.
 */
using Newtonsoft.Json.Linq;
using System;

namespace BridaVan.DTO.Models.History;

public class ProducerCommissionHistoryModel
{
    public Guid Id { get; set; }
    public Guid ProducerCommissionId { get; set; }
    public JObject CurrentProducerCommission { get; set; }
    public JObject ChangeEvent { get; set; }
    public JObject UpdatedProducerCommission { get; set; }
}
