/*
 * Runs the 016_Test, 004_part and 017_Demo entry points in this process and compares their exact
 * output. Two private static SimpleTest methods are also invoked through reflection.
 */
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

public class SimpleLibTests
{
    /// <summary>
    /// 017_Demo prints these same lines plus one of its own.
    /// </summary>
    const string UseSimpleLibLines =
        "ByteEnum.third = third\nprotected field which = 1000\nnt.pData = 1234\n1000\n" +
        "UseSimpleLib::publicVirtualMethodTest()\nst.Which = 1000\n";

    [Fact]
    public void SimpleTestRunsThroughToTheIndexer()
    {
        // The trailing "" gives the output its final newline, and one element carries its own
        // embedded newlines.
        string expected = string.Join("\n",
            "Alex", "\u0003Hello World\n\n", "99", "You should see 110 here : 110", "You should see 110 here : 110",
            "1000", "0", "1", "2", "3", "4", "12", "3", "Jane Doe", "Apr",
            "This is a simple exception", "This is a simple exception", "Finally clause called", "Finally clause called",
            "SimpleTest.testLock() called", "ChildClass.testLock() called", "SimpleTest.testLock() called",
            "testConstructor() ...", "100", "4", "5", "6", "1", "2", "3", "-2", "-1", "0", "5 is positive;",
            "Testing property Which = 1000", "Testing indexer ...", "100", "");

        Assert.Equal(expected, Runner.Run("016_Test"));
    }

    [Fact]
    public void LabelledStatementLeavesTheLoopAfterItsJump()
    {
        MethodInfo labelled = typeof(Test.SimpleTest).GetMethod("testLabelledStatement", BindingFlags.NonPublic | BindingFlags.Static);
        string printed = null;
        // The call runs on a task so that a loop that never ends makes the Wait below time out
        // after ten seconds instead of hanging the test run.
        Task run = Task.Run(() => printed = Runner.Capture(() => labelled.Invoke(null, new object[] { 6L })));

        Assert.True(run.Wait(10000), "testLabelledStatement(6) never returned");
        // Given 6, the method prints 12 once and returns.
        Assert.Equal("12\n", printed);
    }

    [Fact]
    public void UseSimpleLibReachesTheLibrarysProtectedMembers()
    {
        Assert.Equal(UseSimpleLibLines, Runner.Run("004_part"));
    }

    [Fact]
    public void DemoUseSimpleLibAddsItsOwnMethod()
    {
        Assert.Equal(UseSimpleLibLines + "additionalMethod() called.\n", Runner.Run("017_Demo"));
    }

    [Fact]
    public void SwitchFallsToDefaultForAMonthWithoutCase()
    {
        MethodInfo testSwitch = typeof(Test.SimpleTest).GetMethod("testSwitch", BindingFlags.NonPublic | BindingFlags.Static);

        // Month 10 has no case, so the switch prints "Default".
        Assert.Equal("Default\n", Runner.Capture(() => testSwitch.Invoke(null, new object[] { 10 })));
    }
}
