/*
 * Names what caused an adjustment transaction. Both JSON libraries write members by name, so JSON
 * never depends on member order.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models.Transactions;

[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
public enum AdjustmentTransactionTrigger
{
    CarrierBonusAssumption,
    CarrierContractDetail,
    Manual,
    MarketingAgreement,
    RateSchedule,
    Reconciliation
}
