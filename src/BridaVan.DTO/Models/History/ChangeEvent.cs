/*
 * Records one history entry: which event occurred, its detail text, who made it, when, and an
 * optional policy transaction id.
 */
using System;

namespace BridaVan.DTO.Models.History;

public class ChangeEvent
{
    public Event Event { get; set; }
    public string EventDetail { get; set; }
    public string User { get; set; }
    public string UserFullName { get; set; }
    public DateTime DateChanged { get; set; }
    public Guid? PolicyTransactionId { get; set; }
}
