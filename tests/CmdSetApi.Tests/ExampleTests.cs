/*
 * Runs the built Example program as a separate dotnet process against the fixture's Nabto board
 * and checks the lines it prints from the GetBoardInfo and GetCBusVer replies.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CmdSetApi.Tests
{
    [Collection("Boards")]
    public class ExampleTests
    {
        readonly BoardsFixture F;

        public ExampleTests(BoardsFixture fixture)
        {
            F = fixture;
        }

        // The example ships no Newtonsoft.Json.dll, so its Nabto run needs Initializer.Init to
        // serve the copy embedded in CmdSetApi.dll.
        [Fact]
        public void ExampleRunsOnTheNewtonsoftJsonEmbeddedInTheLibrary()
        {
            F.NabtoBoard.Replies[0] = new[] { "12", "3", "105", "4711", "Tube Viscometer" };
            F.NabtoBoard.Replies[1] = new[] { "2" };
            // The example's folder is found by swapping the tests/CmdSetApi.Tests segment of this
            // test's base directory for example, so both builds must share the same output layout.
            string exampleDir = AppContext.BaseDirectory.Replace(Path.Combine("tests", "CmdSetApi.Tests"), "example");
            Assert.True(File.Exists(Path.Combine(exampleDir, "Example.dll")));
            Assert.False(File.Exists(Path.Combine(exampleDir, "Newtonsoft.Json.dll")));

            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(exampleDir, "Example.dll") + "\" nabto " + BoardsFixture.DeviceId + " 2 1");
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process example = Process.Start(start))
            {
                string output = example.StandardOutput.ReadToEnd() + example.StandardError.ReadToEnd();
                example.WaitForExit();
                // The combined stdout and stderr is the failure message, so a non-zero exit shows
                // what the example printed.
                Assert.True(example.ExitCode == 0, output);
                Assert.Contains("Board type 12, rev 3, firmware 105, serial number 4711, product Tube Viscometer", output);
                Assert.Contains("CBus version 2", output);
            }
        }
    }
}
