/*
 * Checks how a user identity is read from claims. A person yields their email, names and roles,
 * while a client-credentials caller yields its client id and a fixed system name.
 */
using System.Security.Claims;
using BridaVan.DTO.Extensions;
using Xunit;

namespace BridaVan.DTO.Tests;

public class UserIdentityTests
{
    [Fact]
    public void PersonIsReadFromTheirClaims()
    {
        // Given name and surname are joined with a space, and roles keep their claim order.
        var user = UserIdentity.GetUserIdentity(Principal(
            new Claim("email", "pat.lee@example.com"),
            new Claim(ClaimTypes.GivenName, "Pat"),
            new Claim(ClaimTypes.Surname, "Lee"),
            new Claim(ClaimTypes.Role, "Admin"),
            new Claim(ClaimTypes.Role, "Reviewer")));

        Assert.Equal("pat.lee@example.com", user.User);
        Assert.Equal("Pat Lee", user.FullName);
        Assert.Equal(new[] { "Admin", "Reviewer" }, user.Roles);
        Assert.Null(user.ClientId);
    }

    [Fact]
    public void ClientCredentialsCallerIsTheSystem()
    {
        // With only a client id claim, that value serves as both the user and the client id, and
        // roles come back empty rather than null.
        var user = UserIdentity.GetUserIdentity(Principal(new Claim("client_id", "invoice-job")));

        Assert.Equal("invoice-job", user.User);
        Assert.Equal("System", user.FullName);
        Assert.Equal("invoice-job", user.ClientId);
        Assert.Empty(user.Roles);
    }

    private static ClaimsPrincipal Principal(params Claim[] claims) => new(new ClaimsIdentity(claims, "test"));
}
