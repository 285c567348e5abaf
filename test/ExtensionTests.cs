/*
 * xUnit tests of the shared extension methods, each building its inputs inline with no shared
 * state. They check how a principal accessor acts as a user, how claims for tenant name and branch
 * id are read, how a branch id is read from a bearer token, how strings become integers, and how a
 * tenant authorization URL is built from configuration.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Melteria;
using Melteria.Shared.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using Volo.Abp;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Security.Claims;
using Xunit;

public class ExtensionTests
{
    /// <summary>
    /// A null value gives an identity with no claims at all, because Claim rejects a null value;
    /// the null cases therefore test a missing claim.
    /// </summary>
    static ClaimsIdentity Identity(string type, string value) => new(value == null ? [] : [new Claim(type, value)]);

    [Fact]
    public void Change_acts_as_user_until_disposed()
    {
        var accessor = new CurrentPrincipalAccessor();
        var userId = Guid.NewGuid();
        using (accessor.Change(userId, "alice"))
        {
            // A blank user name is expected to add no name claim, and disposing this inner scope
            // must bring back the outer "alice" principal checked below.
            using (accessor.Change(userId, " ")) Assert.Null(accessor.Principal.FindFirst(AbpClaimTypes.UserName));
            Assert.Equal(userId.ToString(), accessor.Principal.FindFirst(AbpClaimTypes.UserId).Value);
            Assert.Equal("alice", accessor.Principal.FindFirst(AbpClaimTypes.UserName).Value);
        }
        // Once the outer scope is disposed, the accessor returns to its starting state, where this
        // accessor holds no principal.
        Assert.Null(accessor.Principal);
        Assert.Throws<ArgumentNullException>(() => accessor.Change(null, "alice"));
    }

    /// <summary>
    /// A whitespace-only claim value is expected to count as absent and give null, not " ".
    /// </summary>
    [Theory]
    [InlineData("acme", "acme")]
    [InlineData(" ", null)]
    [InlineData(null, null)]
    public void FindTenantName_reads_claim(string value, string expected) =>
        Assert.Equal(expected, Identity("TenantName", value).FindTenantName());

    /// <summary>
    /// A value that does not parse as a GUID gives null instead of throwing; the expected text is
    /// the lower-case hyphenated form that Guid.ToString produces.
    /// </summary>
    [Theory]
    [InlineData("5f0c3a0e-1b2c-4d5e-8f90-123456789abc", "5f0c3a0e-1b2c-4d5e-8f90-123456789abc")]
    [InlineData("not-a-guid", null)]
    [InlineData(null, null)]
    public void FindBranchId_reads_guid_claim(string value, string expected) =>
        Assert.Equal(expected, Identity("BranchId", value).FindBranchId()?.ToString());

    [Fact]
    public void GetBranchIdFromToken_reads_bearer_claim()
    {
        // The token is unsigned, so reading its BranchId claim must not require validation; the
        // header value carries the usual "Bearer " prefix, and an empty header gives null.
        var token = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: [new Claim("BranchId", "b1")]));
        Assert.Equal("b1", new StringValues("Bearer " + token).GetBranchIdFromToken());
        Assert.Null(StringValues.Empty.GetBranchIdFromToken());
    }

    /// <summary>
    /// Each non-numeric entry becomes 0 in its place, so "abc" in the middle keeps the list at
    /// three items.
    /// </summary>
    [Fact]
    public void ConvertToIntList_gives_zero_for_non_numbers() =>
        Assert.Equal([12, 0, -4], new[] { "12", "abc", "-4" }.ConvertToIntList());

    [Fact]
    public void GetTanantAuthorizationUrl_prefixes_tenant_name()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection([new("AuthServer:Authority", "https://auth.example.test")]).Build();
        // The tenant name is inserted as a subdomain right after the scheme, giving
        // acme.auth.example.test.
        Assert.Equal("https://acme.auth.example.test", configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid(), Name = "acme" }));
        // With no tenant Id the tenant is not available, so the authority comes back unchanged.
        Assert.Equal("https://auth.example.test", configuration.GetTanantAuthorizationUrl(new CurrentTenant()));
        // An available tenant without a name is expected to raise a UserFriendlyException.
        Assert.Throws<UserFriendlyException>(() => configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid() }));
    }
}
