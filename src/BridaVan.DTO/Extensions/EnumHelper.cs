/*
 * Reads a custom attribute placed on an enum member, found by reflection through the value's
 * string name.
 */
using System;

namespace BridaVan.DTO.Extensions;

public static class EnumHelper
{
    public static T GetAttributeOfType<T>(this Enum enumVal)
        where T : System.Attribute
    {
        var type = enumVal.GetType();
        var memInfo = type.GetMember(enumVal.ToString());
        var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
        // Only the first matching attribute is returned, inherited ones are skipped, and null
        // comes back when none exists.
        return (attributes.Length > 0) ? (T)attributes[0] : null;
    }
}
