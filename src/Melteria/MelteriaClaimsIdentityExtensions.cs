/*
 * Reads tenant name and branch id from an identity's claims, and branch id from a bearer JWT
 * header value. The identity helpers return null for a missing or blank claim.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using Microsoft.Extensions.Primitives;
using Volo.Abp;

namespace Melteria;

public static class MelteriaClaimsIdentityExtensions
{

    public static string FindTenantName(this IIdentity identity)
    {
        Check.NotNull(identity, nameof(identity));

        // Identities that are not claims identities give no claim, and only the first TenantName
        // claim is used.
        var claim = (identity as ClaimsIdentity)?.Claims?.FirstOrDefault(c => c.Type == "TenantName");
        if (claim == null || string.IsNullOrWhiteSpace(claim.Value))
        {
            return null;
        }

        return claim.Value;
    }

    public static Guid? FindBranchId(this IIdentity identity)
    {
        Check.NotNull(identity, nameof(identity));

        var claim = (identity as ClaimsIdentity)?.Claims?.FirstOrDefault(c => c.Type == "BranchId");
        if (claim == null || string.IsNullOrWhiteSpace(claim.Value))
        {
            return default;
        }

        // A value that is not a valid Guid gives null instead of throwing.
        return Guid.TryParse(claim.Value, out var result) ? result : null;
    }

    public static string GetBranchIdFromToken(this StringValues token)
    {
        if (token.IsNullOrEmpty())
        {
            return default;
        }

        // Removes every occurrence of "Bearer" and trims; ReadJwtToken only parses the token and
        // throws on malformed input.
        var claim = new JwtSecurityTokenHandler()
            .ReadJwtToken(token.ToString().Replace("Bearer", "").Trim())
            .Claims
            .FirstOrDefault(x => x.Type == "BranchId");
        return claim?.Value;
    }

}
