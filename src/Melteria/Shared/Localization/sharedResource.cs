/*
 * Marker type that names the "shared" localization resource.
 */
using Volo.Abp.Localization;

namespace Melteria.Shared.Localization;

[LocalizationResourceName("shared")]
public class sharedResource
{
}
