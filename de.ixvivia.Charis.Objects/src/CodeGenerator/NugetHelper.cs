/*
 * Queries the public nuget.org v3 feed for the metadata of all listed, stable versions of a
 * package and returns the highest as a System.Version. If the query yields nothing, or an empty
 * list, the result is null.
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
        var packages = (await resource.GetMetadataAsync(
                packageId,
                includePrerelease: false,
                includeUnlisted: false,
                cache,
                log: NullLogger.Instance,
                CancellationToken.None))?
            .ToList();
        var maxVersion = packages?.Max(x => x.Identity.Version.Version);
        return packages?.FirstOrDefault(x => Equals(x.Identity.Version.Version, maxVersion))?.Identity.Version.Version;
    }
}
