using System;

/// <summary>
/// A fairly simple module just to test with.
/// </summary>
public class SimpleModule
{
    /// <summary>
    /// Public parameterless constructor lets the parent assembly instantiate this type directly
    /// when checking the module link.
    /// </summary>
    public SimpleModule() { }

    /// <summary>
    /// Test that module is linked with parent assembly.
    /// </summary>
    public void test()
    {
        // The fixed text confirms the call reached this module.
        Console.WriteLine("SimpleModule.test() called.");
    }

    /// <summary>
    /// An interface to test resolving nested types.
    /// </summary>
    public interface NestedInterface
    {
        /// <summary>
        /// Test that nested types can be resolved without an import.
        /// </summary>
        int sum(int x, int y);
    }
}
