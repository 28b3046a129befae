/*
 * The extern alias reaches SimpleModule.Demo in the assembly referenced under that alias. Each
 * test runs a program or calls a library method in this process and compares what it printed.
 */
extern alias SimpleModuleLibrary;

using System.Linq;
using Xunit;

public class SmallProgramTests
{
    [Fact]
    public void UseSimpleModuleCallsTheLinkedModule()
    {
        Assert.Equal("SimpleModule.test() called.\n", Runner.Run("008_part"));
    }

    [Fact]
    public void SimpleModuleDemoRunTestPrintsItsLine()
    {
        Assert.Equal("SimpleModule.test() called.\n", Runner.Capture(() => new SimpleModuleLibrary::SimpleModule.Demo().RunTest()));
    }

    [Fact]
    public void DataReporterShowsItsData()
    {
        string output = Runner.Capture(() => new DataReporting.DataReporter().ShowData());

        Assert.Equal("MyModule.test() called.\npData = internal data\n", output);
    }

    [Fact]
    public void ReflectionTestReadsPrivateFieldAndReportsUnknownOne()
    {
        // A trailing newline leaves an empty last element after Split.
        string[] lines = Runner.Run("011_ReflectionDemo").Split('\n');

        Assert.Equal("You should see an exception here:", lines[0]);
        // Only the exception type is fixed here; the trace lines after it vary, so the test checks
        // just the last four lines.
        Assert.StartsWith("System.NullReferenceException", lines[1]);
        Assert.Equal(new[] { "", "You should see 1234, here: 1234", "name = My Name", "" }, lines.Skip(lines.Length - 4));
    }
}
