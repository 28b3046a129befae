/*
 * Subclasses SimpleTest and implements its nested interface to exercise inherited members. Main
 * builds one instance, prints its protected which field, then calls accessTest, the static loop
 * test and the overridden virtual method, and finally allocates the private nested classes and
 * arrays of them.
 */
using System;

using Test;

class UseSimpleLib : SimpleTest, SimpleTest.NestedInterface
{
   /// <summary>
   /// Private, so only code inside this class, such as Main, can construct it.
   /// </summary>
   private UseSimpleLib(int w) : base(w) {}

   public int sum(int x, int y) { return x + y; }

   void accessTest()
   {
      NestedType nt = new NestedType(1234);

      Console.WriteLine("nt.pData = {0}", nt.pData);
   }

   public override void publicVirtualMethodTest(SimpleTest st)
   {
      Console.WriteLine("UseSimpleLib::publicVirtualMethodTest()");
      Console.WriteLine("st.Which = {0}", st.Which);
   }

   public static void Main()
   {
      ByteEnum aByteInstance = ByteEnum.third;

      Console.WriteLine("ByteEnum.third = {0}", aByteInstance);

   UseSimpleLib usl = new UseSimpleLib(1000);

      Console.WriteLine("protected field which = {0}", usl.which);

      usl.accessTest();

      SimpleTest.testForLoop();

      usl.publicVirtualMethodTest(usl);

      MyNestedClass mnc = new MyNestedClass();
      // Allocating the array creates ten null slots, not ten MyNestedClass objects.
      MyNestedClass[] anArray = new MyNestedClass[10];

      MyNestedClass.DeepNestedClass adnc = new MyNestedClass.DeepNestedClass();
      MyNestedClass.DeepNestedClass[] anotherArray = new MyNestedClass.DeepNestedClass[10];
   }

   int testSub(MyNestedClass a, MyNestedClass.DeepNestedClass b)
   {
      return 123;
   }

   public override String ToString() { return "huisinro"; }

   private class MyNestedClass
   {
      int data;
      MyNestedClass myself;

         public class DeepNestedClass
         {
            DeepNestedClass self;
         }
   }
}
