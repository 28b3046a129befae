/*
 * Subclass of SimpleTest that traces its calls to the console. Its TestLock override prints a
 * message and then delegates to the base version.
 */
using System;
using Test;

namespace @base
{
	using @as;

	class DerivedSimpleTest : SimpleTest
	{
		int which;
		public string label;
		public DerivedSimpleTest() {}

		internal DerivedSimpleTest(int newWhich) : base(newWhich)
		{
			// Prints 0, because this class's which field hides the base member and is never
			// assigned; the next line reads the base copy.
			Console.WriteLine("this.which = {0}", which);
			Console.WriteLine("base.which = {0}", base.which);
		}

		/// <summary>
		/// The second argument is ignored; only newWhich reaches the base constructor.
		/// </summary>
		internal DerivedSimpleTest(int newWhich, int newOtherWhich) : base(newWhich)
			{}


		internal override void TestLock()
		{
			Console.WriteLine("ChildClass.testLock() called");
		base.TestLock();
		}

		internal void TestNonVirtual()
		{
			Console.WriteLine("ChildClass.testNonVirtual() called");
		}

		internal virtual void testVirtual()
		{
			Console.WriteLine("ChildClass.testVirtual() called");
		}

		internal virtual void testAbstract() {}
	}
}
