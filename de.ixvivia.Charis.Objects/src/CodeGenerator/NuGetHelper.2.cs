/*
 * Asks the public nuget.org V3 feed for the listed, non-prerelease versions of a package. It
 * returns the highest one as a System.Version, or null when the feed gives nothing.
 */
using NuGet.Common;
using NuGet.Protocol;
using NuGet.Protocol.Core.Types;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class NuGetHelper
{
    public static async Task<Version?> GetLatestVersion(string packageId)
    {
        var cache = new SourceCacheContext();
        var repository = Repository.Factory.GetCoreV3("https://api.nuget.org/v3/index.json");
        var resource = await repository.GetResourceAsync<PackageMetadataResource>();
        var metadata = await resource.GetMetadataAsync(packageId, false, false, cache, NullLogger.Instance,
            CancellationToken.None);
        var metaDataList = metadata?.ToList();
        // Max over an empty list gives null for this reference type, and the method then returns
        // null.
        var maxVersion = metaDataList?.Max(x => x.Identity.Version.Version);
        return metaDataList?.FirstOrDefault(x => Equals(x.Identity.Version.Version, maxVersion))?.Identity.Version.Version;
    }
}
