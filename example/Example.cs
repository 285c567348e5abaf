/*
 * Starts an ABP application on the shared module, then prints a tenant name read from a claim and
 * a converted string list.
 */
#:project ../src/Melteria.Shared.csproj
using System.Security.Claims;
using Melteria;
using Melteria.Shared;
using Melteria.Shared.Extensions;
using Volo.Abp;

using var app = AbpApplicationFactory.Create<sharedDomainSharedModule>();
app.Initialize();

Console.WriteLine(new ClaimsIdentity([new Claim("TenantName", "acme")]).FindTenantName());
Console.WriteLine(string.Join(", ", new[] { "12", "abc", "-4" }.ConvertToIntList()));
