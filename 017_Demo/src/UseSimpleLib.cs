/*
 * Derives from a library base type and exercises it from Main: prints an enum value, builds an
 * instance with 1000, then calls its private, static and overridden methods before allocating
 * nested types and arrays.
 */
using System;
using Test;

class UseSimpleLib : SimpleTest, SimpleTest.NestedInterface {

	private UseSimpleLib(int w) : base(w) { }

	private void additionalMethod() {
		Console.WriteLine("additionalMethod() called.");
	}

	public int sum(int x, int y) {
		return x + y;
	}

	private void accessTest() {
        NestedType nt = new NestedType(1234);
		Console.WriteLine("nt.pData = {0}", nt.pData);
	}

	/// <summary>
	/// Accepts any SimpleTest and prints its Which value; Main passes the instance itself, so it
	/// reports its own value.
	/// </summary>
	public override void publicVirtualMethodTest(SimpleTest st) {
		Console.WriteLine("UseSimpleLib::publicVirtualMethodTest()");
		Console.WriteLine("st.Which = {0}", st.Which);
	}

	public static void Main() {
		ByteEnum bt = ByteEnum.third;
		Console.WriteLine("ByteEnum.third = {0}", bt);

		UseSimpleLib usl = new UseSimpleLib(1000);
		Console.WriteLine("protected field which = {0}", usl.which);
		usl.accessTest();
		SimpleTest.testForLoop();

		usl.publicVirtualMethodTest(usl);
		usl.additionalMethod();

		MyNestedClass mnc = new MyNestedClass();
		// Both arrays hold ten null references; no element objects are constructed.
		MyNestedClass[] arrA = new MyNestedClass[10];
		MyNestedClass.DeepNestedClass dnc = new MyNestedClass.DeepNestedClass();
		MyNestedClass.DeepNestedClass[] arrB = new MyNestedClass.DeepNestedClass[10];
	}

	private int testSub(MyNestedClass a, MyNestedClass.DeepNestedClass b) {
		return 123;
	}

	/// <summary>
	/// Overriding ToString makes formatting this instance print the fixed string instead of the
	/// type name.
	/// </summary>
	public override string ToString() {
		return "huisinro";
	}

	private class MyNestedClass {
		private int data;

		private MyNestedClass myself;

		public class DeepNestedClass {
			private DeepNestedClass self;
		}
	}
}
