/*
 * Names the kinds of invoice; both JSON attributes serialize members by name rather than by
 * number.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models;

[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
public enum InvoiceType
{
    Invoice,
    GeneralLedger,
    Bonus
}
