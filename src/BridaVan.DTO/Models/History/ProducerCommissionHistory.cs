/*
 * Holds a current and an updated ProducerCommission together with the ChangeEvent describing the
 * change. Id and ProducerCommissionId are fixed to lower camel JSON names in both serializers.
 */
using Newtonsoft.Json;
using System;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models.History;

public class ProducerCommissionHistory
{
    [JsonPropertyName("producerCommissionId")]
    [Newtonsoft.Json.JsonPropertyAttribute("producerCommissionId")]
    public Guid ProducerCommissionId { get; set; }

    [JsonPropertyName("id")]
    [Newtonsoft.Json.JsonPropertyAttribute("id")]
    public Guid Id { get; set; }
    public ProducerCommission CurrentProducerCommission { get; set; }
    public ProducerCommission UpdatedProducerCommission { get; set; }
    public ChangeEvent ChangeEvent { get; set; }
}
