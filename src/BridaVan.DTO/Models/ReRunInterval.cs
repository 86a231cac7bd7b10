/*
 * Scopes for a rerun; with no explicit values, members number from zero in order.
 */
using System;

namespace BridaVan.DTO.Models;

public enum ReRunInterval
{
    Month,
    Day,
    Year,
    Single,
    All
}
