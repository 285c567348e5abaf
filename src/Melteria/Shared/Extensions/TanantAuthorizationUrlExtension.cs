/*
 * Builds the auth server URL for the current tenant by putting the tenant name in front of the
 * configured authority's host.
 */
using Microsoft.Extensions.Configuration;
using Volo.Abp;
using Volo.Abp.MultiTenancy;

namespace Melteria.Shared.Extensions
{
    public static class TanantAuthorizationUrlExtension
    {
        public static string GetTanantAuthorizationUrl(this IConfiguration configuration, ICurrentTenant currentTenant)
        {
            // An available tenant must have a name, because the subdomain is built from it.
            if(currentTenant.IsAvailable && string.IsNullOrWhiteSpace(currentTenant.Name)) {
                throw new UserFriendlyException("CurrentTenant.Name is null");
            }
            var authority = configuration["AuthServer:Authority"];
            var authorizationsUrl = authority;
            if (!string.IsNullOrEmpty(currentTenant.Name))
            {
                var authorityParts = authority.Split("//");
                authorizationsUrl = $"{authorityParts[0]}//{currentTenant.Name}.{authorityParts[1]}";
            }
            return authorizationsUrl;
        }
    }
}
