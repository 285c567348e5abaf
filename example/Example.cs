#:project ../src/Melteria.Shared.csproj
using System.Security.Claims;
using Melteria;
using Melteria.Shared;
using Melteria.Shared.Extensions;
using Microsoft.Extensions.Configuration;
using Volo.Abp;
using Volo.Abp.MultiTenancy;

using var app = AbpApplicationFactory.Create<sharedDomainSharedModule>();
app.Initialize();

Console.WriteLine(new ClaimsIdentity([new Claim("TenantName", "acme")]).FindTenantName());
Console.WriteLine(string.Join(", ", new[] { "12", "abc", "-4" }.ConvertToIntList()));
var configuration = new ConfigurationBuilder().AddInMemoryCollection([new("AuthServer:Authority", "https://auth.example.test")]).Build();
Console.WriteLine(configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid(), Name = "acme" }));
