/*
 * Checks the JSON shape of commission models under both Newtonsoft and System.Text.Json: ids are
 * written as "id" and enums as names. Also checks that a Newtonsoft round trip keeps the
 * commission equal.
 */
using System.Text.Json;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.History;
using BridaVan.DTO.Models.Transactions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BridaVan.DTO.Tests;

public class JsonShapeTests
{
    [Fact]
    public void IdsAndSeverityAreWrittenByBothSerializers()
    {
        // The sample's only error is a warning, so the computed severity written out is "Warning".
        var commission = Sample.Commission();
        var newtonsoft = JObject.Parse(JsonConvert.SerializeObject(commission));
        // Both serializers run on the same object so their outputs can be compared key by key.
        var system = JsonDocument.Parse(System.Text.Json.JsonSerializer.Serialize(commission)).RootElement;

        Assert.Equal(Sample.CommissionId.ToString(), (string) newtonsoft["id"]);
        Assert.Equal(Sample.TransactionId.ToString(), (string) newtonsoft["PolicyTransactions"][0]["id"]);
        Assert.Equal("Warning", (string) newtonsoft["SeverityLevel"]);
        Assert.Equal(Sample.CommissionId.ToString(), system.GetProperty("id").GetString());
        Assert.Equal(Sample.TransactionId.ToString(), system.GetProperty("PolicyTransactions")[0].GetProperty("id").GetString());
        Assert.Equal("Warning", system.GetProperty("SeverityLevel").GetString());
    }

    [Fact]
    public void StringEnumsAreWrittenAsNames()
    {
        // One value from each of five enums shows that each writes a name rather than a number
        // under both serializers.
        var values = new object[] { ChangeType.Terminate, InvoiceType.Bonus, Event.PolicyEdit, AdjustmentTransactionTrigger.RateSchedule, PolicyTransactionType.Reversal };
        const string expected = "[\"Terminate\",\"Bonus\",\"PolicyEdit\",\"RateSchedule\",\"Reversal\"]";

        Assert.Equal(expected, JsonConvert.SerializeObject(values));
        Assert.Equal(expected, System.Text.Json.JsonSerializer.Serialize(values));
    }

    [Fact]
    public void CommissionReadBackWithNewtonsoftIsEqual()
    {
        var commission = Sample.Commission();

        var readBack = JsonConvert.DeserializeObject<ProducerCommission>(JsonConvert.SerializeObject(commission));

        // Reading back must restore the commission so that it compares equal to the object it came
        // from.
        Assert.True(readBack == commission);
    }
}
