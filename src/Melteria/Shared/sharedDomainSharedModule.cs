/*
 * Module setup that embeds this assembly's files, registers the shared resource with English as
 * its default culture, and maps exception codes in the shared namespace to it.
 */
using Volo.Abp.Domain;
using Volo.Abp.Localization;
using Volo.Abp.Localization.ExceptionHandling;
using Volo.Abp.Modularity;
using Volo.Abp.Validation;
using Volo.Abp.Validation.Localization;
using Volo.Abp.VirtualFileSystem;
using Melteria.Shared.Localization;

namespace Melteria.Shared;

[DependsOn(
    typeof(AbpDddDomainSharedModule),
    typeof(AbpValidationModule)
)]
public class sharedDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            // Embedding lets the /Localization/shared JSON files be read through the virtual file
            // system.
            options.FileSets.AddEmbedded<sharedDomainSharedModule>();
        });

        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Add<sharedResource>("en")
                .AddBaseTypes(typeof(AbpValidationResource))
                .AddVirtualJson("/Localization/shared");
        });

        Configure<AbpExceptionLocalizationOptions>(options =>
        {
            // Exception codes prefixed "shared:" are localized from this resource.
            options.MapCodeNamespace("shared", typeof(sharedResource));
        });
    }
}
