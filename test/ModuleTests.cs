/*
 * Starts an ABP application on the shared module and reads its options from the container to check
 * that the module registers the "shared" localization resource, its embedded JSON files and its
 * error-code namespace mapping.
 */
using Melteria.Shared;
using Melteria.Shared.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.Localization;
using Volo.Abp.Localization.ExceptionHandling;
using Volo.Abp.Validation.Localization;
using Volo.Abp.VirtualFileSystem;
using Xunit;

public class ModuleTests
{
    [Fact]
    public void Module_registers_resource_files_and_error_codes()
    {
        using var app = AbpApplicationFactory.Create<sharedDomainSharedModule>();
        app.Initialize();
        // Options are resolved only after Initialize, so every module's configuration has been
        // applied to them.
        T Options<T>() where T : class => app.ServiceProvider.GetRequiredService<IOptions<T>>().Value;

        var resource = Options<AbpLocalizationOptions>().Resources["shared"];
        Assert.Equal("en", resource.DefaultCultureName);
        Assert.Equal([typeof(AbpValidationResource)], resource.BaseResourceTypes);
        Assert.Equal(["/Localization/shared"], resource.VirtualJsonPaths);
        // At least one registered file set must actually find en.json, which proves the file is
        // embedded in the assembly.
        Assert.Contains(Options<AbpVirtualFileSystemOptions>().FileSets, f => f.GetFileInfo("/Localization/shared/en.json").Exists);
        Assert.Equal(typeof(sharedResource), Options<AbpExceptionLocalizationOptions>().ErrorCodeNamespaceMappings["shared"]);
    }
}
