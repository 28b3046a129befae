using System;
using System.IO;
using System.Reflection;
using Xunit;

// The tests swap Console.Out and the working folder, which the whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Runner
{
    /// <summary>
    /// Starts a program's entry point in this process and returns what it printed.
    /// </summary>
    public static string Run(string assembly, params string[] args)
    {
        MethodInfo main = Assembly.Load(assembly).EntryPoint;
        return Capture(() => main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args }));
    }

    public static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString().Replace("\r\n", "\n");
    }
}
