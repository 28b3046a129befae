using System;
public class MyModule
{
    // pData is only accessible inside MyModule.
    private string pData;

    // Constructor
    public MyModule()
    {
        pData = "internal data";
    }

    // public subroutine, can be called outside MyModule.
    public void test()
    {
        Console.WriteLine("MyModule.test() called.");
        // The {0} placeholder is replaced by pData.
        Console.WriteLine("pData = {0}", pData);
    }

    // This interface is used to substract two integers.
    public interface ISubstract
    {
        /// <summary>
        /// Nested, so outside code must name it MyModule.ISubstract; nothing here implements it.
        /// </summary>
        int Substract(int x, int y);
    }
}
