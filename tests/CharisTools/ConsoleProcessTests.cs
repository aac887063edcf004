/*
 * Tests how a console process is run through /bin/sh: what its output and error lines contain, and
 * how its exit code is checked against an expected value.
 */
using System;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class ConsoleProcessTests
    {
        [Fact]
        public void ToolOutputAndErrorLinesAreRead()
        {
            var process = new ConsoleProcess("/bin/sh", "-c \"echo first; echo 'build error CS1002'\"", "/tmp");

            process.Start();

            // Each output line ends with a newline, and one more newline follows the last line.
            Assert.Equal($"first{Environment.NewLine}build error CS1002{Environment.NewLine}{Environment.NewLine}", process.Output());
            // Both lines went to standard output. ErrorOutput still returns only the one that
            // reads as a build error.
            Assert.Equal("build error CS1002", process.ErrorOutput());
            // Success is refused because that error line is present, even though the exit code is
            // 0.
            Assert.Throws<Exception>(() => process.AssureExecutedSuccessfully());
        }

        [Fact]
        public void UnexpectedExitCodeThrows()
        {
            var process = new ConsoleProcess("/bin/sh", "-c \"exit 3\"", "/tmp");

            // Start with no argument rejects exit code 3. The message begins with "process exit
            // code: 3".
            var exception = Assert.Throws<Exception>(() => process.Start());
            Assert.StartsWith("process exit code: 3", exception.Message);
            // Passing 3 as the expected exit code makes the same run succeed.
            process.Start(3);
        }
    }
}
