/*
 * Builds a caller's identity from the claims in a ClaimsPrincipal: email, client_id, given name,
 * surname and role claims. GetUserIdentity combines the static readers. It uses the email as User,
 * or the client id when there is no email claim. It uses "System" as the full name when no name
 * claims are present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace BridaVan.DTO.Extensions
{
    public class UserIdentity
    {
        public string User { get; set; }
        public string FullName { get; set; }
        public List<string> Roles { get; set; }
        public string ClientId { get; set; }
        public static UserIdentity GetUserIdentity(ClaimsPrincipal userClaimsPrincipal)
        {
            return new UserIdentity
            {
                User = GetEmail(userClaimsPrincipal) ?? GetClientId(userClaimsPrincipal),
                FullName = GetFullName(userClaimsPrincipal) ?? "System",
                Roles = GetRoles(userClaimsPrincipal),
                ClientId = GetClientId(userClaimsPrincipal)
            };
        }
        public static string GetEmail(ClaimsPrincipal userClaimsPrincipal)
        {
            return userClaimsPrincipal.FindFirstValue("email");
        }
        public static string GetClientId(ClaimsPrincipal userClaimsPrincipal)
        {
            return userClaimsPrincipal.FindFirstValue("client_id");
        }
        public static string GetFullName(ClaimsPrincipal userClaimsPrincipal)
        {
            var fullName = string.Join(" ", userClaimsPrincipal.FindFirstValue(ClaimTypes.GivenName), userClaimsPrincipal.FindFirstValue(ClaimTypes.Surname));
            // string.Join turns two missing names into a single space, so this whitespace check
            // returns null and lets GetUserIdentity fall back to "System".
            return string.IsNullOrWhiteSpace(fullName) ? null : fullName;
        }
        public static List<string> GetRoles(ClaimsPrincipal userClaimsPrincipal)
        {
            var foundRoles = userClaimsPrincipal.FindAll(ClaimTypes.Role);
            if (foundRoles == null)
                return null;
            // A principal with no role claims gives an empty list here.
            return foundRoles.Select(x => x.Value).ToList();
        }
    }
}
