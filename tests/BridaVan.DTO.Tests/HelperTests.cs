/*
 * Checks two helpers: one splits camel-case words with spaces, and one reads an enum member's
 * attribute or returns null when there is none.
 */
using System.ComponentModel;
using BridaVan.DTO.Extensions;
using Xunit;

namespace BridaVan.DTO.Tests;

public class HelperTests
{
    private enum Payment
    {
        [Description("Paid in full")] Paid,
        Open
    }

    [Fact]
    public void SplitCamelCaseSpacesWords()
    {
        Assert.Equal("Policy Transaction Deleted", "PolicyTransactionDeleted".SplitCamelCase());
    }

    [Fact]
    public void GetAttributeOfTypeGivesTheMembersAttributeOrNull()
    {
        Assert.Equal("Paid in full", Payment.Paid.GetAttributeOfType<DescriptionAttribute>().Description);
        // Open has no Description attribute, so null comes back instead of an exception.
        Assert.Null(Payment.Open.GetAttributeOfType<DescriptionAttribute>());
    }
}
