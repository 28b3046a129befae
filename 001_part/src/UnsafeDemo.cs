using System;
internal class UnsafeDemo
{
    private static unsafe void test(int* number)
    {
        Console.WriteLine("number = {0}", *number);
        // p holds the same address, so the write below changes the static field itself.
        int* p = number;
        *p = 1000;
        Console.WriteLine("p = {0}", (int) p);
        Console.WriteLine("*p = {0}", *p);
    }

    static int value = 20;

    static unsafe void Main()
    {
        // fixed pins the field so its address stays valid during the call.
        fixed (int* number = &value) test(number);
        // Prints 1000, set through the pointer.
        Console.WriteLine("value = {0}", value);
    }
}
