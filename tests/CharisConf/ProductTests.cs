using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using de.ixvivia.Charis.Conf;
using Xunit;

namespace de.ixvivia.Tests.CharisConf
{
    [Collection("CharisConf")]
    public class ProductTests
    {
        [Fact]
        public void NameInstanceAndIdentificationComeFromEntryAssembly()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            var builder = new PersistedAssemblyBuilder(new AssemblyName("Shop.Service-Dev"), typeof(object).Assembly);
            builder.DefineDynamicModule("Shop");
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "1.2.3.4" }));
            builder.Save(file);
            var entry = Assembly.GetEntryAssembly();
            Assembly.SetEntryAssembly(Assembly.LoadFile(file));
            Product.Name = null;
            try
            {
                // Stage and ".Service" are cut, so the bootstrapper loads "Shop.Objects".
                Assert.Equal("Shop", Product.Name);
                // The part after the hyphen becomes the instance, and the identification is the
                // name followed by the file version in brackets.
                Assert.Equal("Dev", Product.Instance);
                Assert.Equal("Shop (1.2.3.4)", Product.Identification);
                Assert.Equal("vendor.example", Product.Manufacturer);
            }
            finally
            {
                Assembly.SetEntryAssembly(entry);
                Product.Name = null;
            }
        }
    }
}
