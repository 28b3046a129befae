/*
 * Console program that exercises types from other libraries and a module. Main prints an enum
 * value and the inherited field which, builds a nested type, runs the overridden virtual method,
 * then calls static and instance test methods one after another. InterfaceImpl and Child show an
 * interface implementation that a subclass overrides.
 */
using System;

class UseSimpleLib : MyPublicLib.SimpleTest, MyPublicLib.SimpleTest.NestedInterface, MyModule.ISubstract {
    /// <summary>
    /// The width w is forwarded unchanged to the SimpleTest constructor; Main passes 1000.
    /// </summary>
    UseSimpleLib(int w) : base(w) { }

    public int sum(int x, int y)
    {
        return x + y;
    }

    void accessTest()
    {
        MyPublicLib.SimpleTest.NestedType nt = new MyPublicLib.SimpleTest.NestedType(1234);
        Console.WriteLine("nt.pData = {0}", nt.pData);
    }

    public override void publicVirtualMethodTest(MyPublicLib.SimpleTest st)
    {
        Console.WriteLine("UseSimpleLib::publicVirtualMethodTest()");
        Console.WriteLine("st.Which = {0}", st.Which);
    }

    public int Substract(int x, int y)
    {
        return x - y;
    }

    public static void Main()
    {
        MyPublicLib.ByteEnum be = MyPublicLib.ByteEnum.third;
        Console.WriteLine("ByteEnum.third = {0}", be);

        UseSimpleLib iusl = new UseSimpleLib(1000);
        Console.WriteLine("protected field which = {0}", iusl.which);

        // access a nested type declared in another assembly
        iusl.accessTest();

        MyPublicLib.SimpleTest.testForLoop();
        // The instance passes itself as the SimpleTest argument, so the override prints this
        // object's Which.
        iusl.publicVirtualMethodTest(iusl);

        Console.WriteLine();
        Console.WriteLine("Invoking a method in an assembly ...");
        MyPublicLib.SimpleTest.RunIt();

        Console.WriteLine();
        Console.WriteLine("Invoking a method in a module ...");
        MyModule mo = new MyModule();
        mo.test();

        Console.WriteLine();
        Console.WriteLine("Calling calliTest() into MyPrivateLib.dll ...");
        MetaDataDumper.calliTest();

        Console.WriteLine();
        Console.WriteLine("Dumping self meta data ...");
        MyPublicLib.SimpleTest.dumpMetaData();
    }
}

class InterfaceImpl : MyPublicLib.SimpleInterface {
    public virtual int sum(int x, int y)
    {
        return x + y;
    }
}

class Child : InterfaceImpl {
    public override int sum(int x, int y)
    {
        // Virtual dispatch applies this even through an InterfaceImpl or SimpleInterface
        // reference: sum(3, 4) gives 7 - 100 = -93.
        return x + y - 100;
    }
}
