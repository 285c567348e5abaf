/*
 * Swaps the ambient principal for one built from a user id and an optional user name, and hands
 * back the disposable returned by the accessor's own Change call.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using Volo.Abp.Security.Claims;

public static class CurrentPrincipalAccessorExtension
{
    public static IDisposable Change(this ICurrentPrincipalAccessor currentPrincipalAccessor, Guid? userId, string userName = null)
    {
        // A missing id throws rather than building a principal with no user claim.
        if (!userId.HasValue)
        {
            throw new ArgumentNullException(nameof(userId));
        }

        var claims = new List<Claim>
        {
            new(AbpClaimTypes.UserId, userId.Value.ToString())
        };

        // Blank or whitespace names add no name claim, leaving only the id claim.
        if (!string.IsNullOrWhiteSpace(userName))
        {
            claims.Add(new Claim(AbpClaimTypes.UserName, userName));
        }

        return currentPrincipalAccessor.Change(new ClaimsPrincipal(new ClaimsIdentity(claims.ToArray())));
    }
}
