/*
 * Runs 012_Adjustments.exe once under mono as a separate process and caches its standard output,
 * which every test here then searches. IndexOf checks that a line is present and returns where it
 * first appears. One test checks the order of milestone lines. One compares the dump's TypeDef
 * lines with reflection over the same assembly. One checks the eight dispatch lines that follow a
 * marker.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class MyAppTests
{
    static readonly string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "012_Adjustments.exe");
    /// <summary>
    /// Output is a Lazy, so the process starts only on the first Output.Value. A failing exit-code
    /// assert inside the factory is cached by the default Lazy mode and rethrown on each later
    /// access.
    /// </summary>
    static readonly Lazy<string> Output = new Lazy<string>(() =>
    {
        // The dump reads the entry assembly, so MyApp runs as its own process.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Program + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        using (Process process = Process.Start(start))
        {
            // Reading the whole stream before WaitForExit keeps the child from blocking on a full
            // output pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    });

    static int IndexOf(string line)
    {
        // The appended "\n" means the match must end a line, so "st.Which = 1000" cannot match
        // inside "st.Which = 10000"; the start of the line is not checked.
        int index = Output.Value.IndexOf(line + "\n", StringComparison.Ordinal);
        Assert.True(index >= 0, "missing: " + line);
        return index;
    }

    [Fact]
    public void RunsEachStepInOrder()
    {
        int[] steps = new[]
        {
            "ByteEnum.third = third", "protected field which = 1000", "nt.pData = 1234", "SimpleTest.testForLoop()",
            "st.Which = 1000", "Invoking a method in an assembly ...", "Welbezo", "Calling module interface 100-3 = 97",
            "Current Domain: 012_Adjustments.exe", "Current Domain LoaderOptimization: NotSpecified",
            "MyModule.test() called.", "pData = internal data", "calli Module.MyTest(21) returned 42",
            "Dumping self meta data ...",
        }.Select(IndexOf).ToArray();

        // The assert passes only if the positions never decrease; for example, [10, 50, 30] sorts
        // to [10, 30, 50] and fails.
        Assert.Equal(steps.OrderBy(i => i), steps);
    }

    [Fact]
    public void DumpNamesEveryTypeWithItsTokenAndBase()
    {
        Assembly app = Assembly.LoadFile(Program);
        // The token is printed as eight hex digits, as in 0x06000001.
        IndexOf(string.Format("CLI header: runtime 2.5, flags ILOnly, entry point token 0x{0:X8}", app.EntryPoint.MetadataToken));

        foreach (Type type in app.GetTypes())
        {
            // Attributes prints as its enum flag names, and each line must end with a newline.
            Assert.Contains(string.Format("TypeDef 0x{0:X8} {1} ({2}) extends {3}\n",
                type.MetadataToken, type.FullName, type.Attributes, type.BaseType.FullName), Output.Value);
        }
        // GetTypes does not return <Module>, so its line is checked literally, with the first
        // TypeDef token.
        Assert.Contains("TypeDef 0x02000001 <Module> (NotPublic) extends nothing\n", Output.Value);
    }

    [Fact]
    public void LibraryCallsDispatchToTheChildOverride()
    {
        string[] lines = Output.Value.Split('\n');
        // This is an exact whole-line match and returns -1 if the marker is absent; Skip(0) then
        // takes the first eight lines, which fails the comparison.
        int child = Array.IndexOf(lines, "base.which = 1000");

        Assert.Equal(new[]
        {
            "ChildClass.testLock() called", "SimpleTest.testLock() called", "SimpleTest.testNonVirtual() called",
            "SimpleTest.testVirtual() called", "ChildClass.testLock() called", "SimpleTest.testLock() called",
            "ChildClass.testNonVirtual() called", "ChildClass.testVirtual() called",
        }, lines.Skip(child + 1).Take(8));
    }
}
