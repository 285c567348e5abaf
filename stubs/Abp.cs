// Stand-in for the ABP packages not served here: only what this library calls.
using System.Reflection;
using System.Security.Claims;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.Modularity;

namespace Volo.Abp.Security.Claims
{
    public static class AbpClaimTypes { public const string UserId = ClaimTypes.NameIdentifier, UserName = ClaimTypes.Name; }

    public interface ICurrentPrincipalAccessor { ClaimsPrincipal Principal { get; } IDisposable Change(ClaimsPrincipal principal); }

    public class CurrentPrincipalAccessor : ICurrentPrincipalAccessor
    {
        private readonly AsyncLocal<ClaimsPrincipal> _current = new();
        public ClaimsPrincipal Principal => _current.Value;

        public IDisposable Change(ClaimsPrincipal principal)
        {
            var parent = _current.Value;
            _current.Value = principal;
            return new DisposeAction(() => _current.Value = parent);
        }
    }
}

namespace Volo.Abp.MultiTenancy
{
    public interface ICurrentTenant { bool IsAvailable { get; } string Name { get; } }

    public class CurrentTenant : ICurrentTenant
    {
        /// <summary>
        /// Plain settable properties in this stub; in ABP, Id and Name are read-only and come from
        /// the current tenant accessor.
        /// </summary>
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public bool IsAvailable => Id.HasValue;
    }
}

namespace Volo.Abp.Localization
{
    public class LocalizationResourceNameAttribute(string name) : Attribute { public string Name => name; }

    public class LocalizationResource(Type resourceType, string defaultCultureName)
    {
        public Type ResourceType => resourceType;
        public string DefaultCultureName => defaultCultureName;
        public List<Type> BaseResourceTypes { get; } = new();
        public List<string> VirtualJsonPaths { get; } = new();
        public LocalizationResource AddBaseTypes(params Type[] types) { BaseResourceTypes.AddRange(types); return this; }
        public LocalizationResource AddVirtualJson(string virtualPath) { VirtualJsonPaths.Add(virtualPath); return this; }
    }

    public class LocalizationResourceDictionary : Dictionary<string, LocalizationResource>
    {
        /// <summary>
        /// Here a resource type without the name attribute throws NullReferenceException and a
        /// repeated name overwrites the entry; ABP falls back to the type's full name and throws on
        /// a duplicate name.
        /// </summary>
        public LocalizationResource Add<TResource>(string defaultCultureName) =>
            this[typeof(TResource).GetCustomAttribute<LocalizationResourceNameAttribute>().Name] = new(typeof(TResource), defaultCultureName);
    }

    public class AbpLocalizationOptions { public LocalizationResourceDictionary Resources { get; } = new(); }
}

namespace Volo.Abp.Localization.ExceptionHandling
{
    public class AbpExceptionLocalizationOptions
    {
        public Dictionary<string, Type> ErrorCodeNamespaceMappings { get; } = new();
        public void MapCodeNamespace(string errorCodeNamespace, Type type) => ErrorCodeNamespaceMappings[errorCodeNamespace] = type;
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new ManifestEmbeddedFileProvider(typeof(T).Assembly));
    }

    public class AbpVirtualFileSystemOptions { public VirtualFileSetList FileSets { get; } = new(); }
}

namespace Volo.Abp.Validation { public class AbpValidationModule : AbpModule { } }
namespace Volo.Abp.Validation.Localization { public class AbpValidationResource { } }
namespace Volo.Abp.Domain { public class AbpDddDomainSharedModule : AbpModule { } }
