/*
 * Widens a ChangeEvent with a transaction date and premium, and defines the Event enum that names
 * what each history entry records.
 */
using Newtonsoft.Json;
using System;
using System.Text.Json.Serialization;

namespace BridaVan.DTO.Models.History;

public class DetailedChangeEvent
{
    /// <summary>
    /// Copies the six shared fields and leaves TransactionDate and Premium null for the caller to
    /// fill; a null changeEvent throws on the first read.
    /// </summary>
    public DetailedChangeEvent(ChangeEvent changeEvent)
    {
        Event = changeEvent.Event;
        EventDetail = changeEvent.EventDetail;
        User = changeEvent.User;
        UserFullName = changeEvent.UserFullName;
        DateChanged = changeEvent.DateChanged;
        PolicyTransactionId = changeEvent.PolicyTransactionId;
    }

    /// <summary>
    /// Parameterless constructor lets serializers create the object before setting its properties.
    /// </summary>
    public DetailedChangeEvent() { }
    public Event Event { get; set; }
    public string EventDetail { get; set; }
    public string User { get; set; }
    public string UserFullName { get; set; }
    public DateTime DateChanged { get; set; }
    public Guid? PolicyTransactionId { get; set; }
    public DateTime? TransactionDate { get; set; }
    public decimal? Premium { get; set; }
}

/// <summary>
/// Both JSON converters write members by name, so renaming a member changes the JSON that is
/// produced and accepted.
/// </summary>
[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
public enum Event
{
    ReconciliationRun,
    StatusChange,
    ManualAdjustment,
    PolicyNoteAdded,
    PolicyTransactionNoteAdded,
    PolicyTransactionDeleted,
    PolicyTransactionReversed,
    AdjustmentTrigger,
    PolicyEdit,
    RealTimeReprocess,
    CarrierNameChange
}
