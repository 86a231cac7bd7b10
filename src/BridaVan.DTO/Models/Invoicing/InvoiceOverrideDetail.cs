/*
 * Holds an invoice date and an invoice number as a pair.
 */
using System;

namespace BridaVan.DTO.Models.Invoicing;

public class InvoiceOverrideDetail
{
    public DateTime InvoiceDate { get; set; }
    public string InvoiceNumber { get; set; }
}
