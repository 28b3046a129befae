/*
 * Runs 001_part in this process; the pointer line accepts any integer, because the address changes
 * from run to run.
 */
using System.Text.RegularExpressions;
using Xunit;

public class UnsafeDemoTests
{
    [Fact]
    public void WriteThroughPointerReachesCallersInteger()
    {
        string output = Runner.Run("001_part");

        Assert.Matches(new Regex("^number = 20\np = -?\\d+\n\\*p = 1000\nvalue = 1000\n$"), output);
    }
}
