/*
 * Lists the kinds of change an entity can go through; both JSON attributes make Newtonsoft and
 * System.Text.Json write members by name.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace BridaVan.DTO;

[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
public enum ChangeType
{
    Create,
    Update,
    Terminate,
    RelationshipAdded,
    RelationshipRemoved
}
