/*
 * Tests that assembly attributes, version and file date are read from the core runtime assembly,
 * and that a null assembly gives null values.
 */
using System;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class AssemblyInformationTests
    {
        [Fact]
        public void AttributesAndVersionOfAnAssemblyAreRead()
        {
            var information = new AssemblyInformation(typeof(object).Assembly);

            Assert.Equal("Microsoft Corporation", information.Company);
            // VersionMajor is a string equal to the running runtime's major version.
            Assert.Equal(Environment.Version.Major.ToString(), information.VersionMajor);
            // FileDate is formatted as year-month-day, then hour:minute.
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}$", information.FileDate);
            // A null assembly gives null properties instead of throwing.
            Assert.Null(new AssemblyInformation(null).Product);
        }
    }
}
