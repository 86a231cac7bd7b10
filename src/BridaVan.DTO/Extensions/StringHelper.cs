/*
 * Puts a space before each capital letter except a leading one, so "PercentSplit" becomes "Percent
 * Split".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BridaVan.DTO.Extensions;

public static class StringHelper
{
    public static string SplitCamelCase(this string source) => string.Join(" ", Regex.Split(source, @"(?<!^)(?=[A-Z])")).Trim();
}
