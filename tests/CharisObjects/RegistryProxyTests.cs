/*
 * Points the registry store at a temporary JSON file through the CHARIS_REGISTRY_FILE variable.
 * The test writes a solution value and reads it back, then sets it to an empty string and expects
 * the read to fall back to the given default, which shows the entry was removed.
 */
using System;
using System.IO;
using de.ixvivia.Charis.Objects;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    // The registry path comes from Product's entry assembly, which the CharisConf tests change.
    [Collection("CharisConf")]
    public class RegistryProxyTests
    {
        [Fact]
        public void SolutionValueIsReadBackAndRemovedWhenSetEmpty()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            Environment.SetEnvironmentVariable("CHARIS_REGISTRY_FILE", file);
            try
            {
                var loid = Guid.NewGuid().ToString("D");
                RegistryProxy.SetSolutionValue("ServerLoid", loid);
                Assert.Equal(loid, RegistryProxy.GetSolutionValue("ServerLoid", null));

                // An empty value removes the entry, so the lookup returns the default "none"
                // rather than an empty string.
                RegistryProxy.SetSolutionValue("ServerLoid", "");
                Assert.Equal("none", RegistryProxy.GetSolutionValue("ServerLoid", "none"));
            }
            finally
            {
                // The variable is cleared and the file deleted even when an assert fails, so later
                // tests use the normal store.
                Environment.SetEnvironmentVariable("CHARIS_REGISTRY_FILE", null);
                File.Delete(file);
            }
        }
    }
}
