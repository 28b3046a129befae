using System;

namespace Children
{
	internal class ChildClass : MyPublicLib.SimpleTest
	{
		private int which;
		public string Note;
		public ChildClass(){}
		/// <summary>
		/// The base constructor sets base.which = x before this body runs. This class's own which is
		/// never assigned, so the first line always prints 0.
		/// </summary>
		internal ChildClass(int x) : base(x){
			Console.WriteLine("this.which = {0}", which); 
			Console.WriteLine("base.which = {0}", base.which); 
		}
		internal ChildClass(int x, int y) : base(x){}
		/// <summary>
		/// Prints first, then runs the base locking body.
		/// </summary>
		internal override void LockTest()
		{
			Console.WriteLine("ChildClass.testLock() called");
			base.LockTest();
		}
		internal void NonVirtualTest(){Console.WriteLine("ChildClass.testNonVirtual() called");}
		internal virtual void VirtualTest() {Console.WriteLine("ChildClass.testVirtual() called");}
		internal virtual void ResetState(){}
	}
}
