/*
 * Main runs a fixed sequence of small routines, and each one prints results to the console. They
 * cover arithmetic, loops, switches, exceptions, locking, reflection, delegates, a property and an
 * indexer. Main first works with a SimpleTest instance and then replaces it with a ChildClass.
 * From that point, the lock, constructor, foreach, delegate, property and indexer steps run on the
 * derived object. Many other members have empty bodies and differ mainly in their MarshalAs,
 * DllImport or MyAttribute usages.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace Test
{
	/// <summary>
	/// The values count up from 1, so first, second and third are 1, 2 and 3.
	/// </summary>
	enum SimpleEnum
	{
		first = 1, second, third
	}

	/// <summary>
	/// Holds the same values in byte storage, which selects MyAttribute's ByteEnum constructor.
	/// </summary>
	public enum ByteEnum : byte
	{
		first = 1, second, third
	}

	public class SimpleTest
	{

		
		const bool yes = true;
		const byte b = 0xff;
		const int ONE = 1;
		const string WELBEZO = "Alex";
		
		/// <summary>
		/// A constant of a class type other than string can only be null.
		/// </summary>
		[My (true)]
		const SimpleTest ST = null;

		protected int which = 0;
		readonly int pData = 1000;
		readonly string RALSALIX = "smith";

		[MarshalAs(UnmanagedType.LPStr)]
		public string lpstr;

		/// <summary>
		/// Marshaled inline as exactly 20 ints.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		int[] arr;

		/// <summary>
		/// Marshaled as an inline character buffer of 256 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		[My (true)]
		public string f2;


		/// <summary>
		/// Backing store for the indexer, so valid indices run from 0 to 9.
		/// </summary>
		private byte[] days = new byte[10];
		private int count = 100;

		private SimpleTest ()
		{
		}

		protected SimpleTest (int w)
		{
			which = w;
		}

		/// <summary>
		/// Chains to the int constructor first, so which is set before other is printed.
		/// </summary>
		protected SimpleTest (int w, string other) : this(w)
		{
			Console.WriteLine(other);
		}

		[My]
		public virtual int Which
		{
			// getter
			get { return which; }
			// setter
			[My (false, Kind = 1000)]
			set { which = value; }
		}

		/// <summary>
		///  An indexer is an array with a cool syntax
		/// </summary>
		public byte this [long i]
		{
			get { return days[i]; }

			set { days[i] = value;}
		}

		// events work as follows.
		// 1. if no client has hooked up to a particular instance's event that
		//    instance's event field is null.
		// 2. if one or more clients have hooked up, the event field points to
		//    a delegate instance.
		//    the delegate instance's invocation list has an entry for
		//    each hook up.
		[My]
		protected static event ChangedEventHandler Changed;

		// Workaround for not being able to call a
		// static event without checking for null.
		protected virtual void OnChanged (EventArgs e)
		{
			// Changed is static, so handlers attached through any instance fire here, with this
			// passed as the sender.
			if (Changed != null)
				Changed(this, e);
		}

		/// <summary>
		/// The DLL and its export are resolved on the first call; a missing file or entry point
		/// throws at that point.
		/// </summary>
		[DllImport("HelloCS.dll", EntryPoint = "pinvokeTest", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall) ]
		private static extern void pinvokeTest() ;

		// test default value for all modifiers.
		[DllImport("HelloCS.dll", EntryPoint = "writeMessage") ]
		private static extern void pinvokeTest1() ;

		/// <summary>
		/// ExactSpelling stops the runtime from also trying an A- or W-suffixed export name.
		/// </summary>
		[DllImport("HelloCS.dll", EntryPoint = "pinvokeTest2", ExactSpelling = true, CharSet = CharSet.Ansi) ]
		private static extern void pinvokeTest2() ;

		/// <summary>
		/// With PreserveSig false, the native return is treated as an HRESULT and a failure is
		/// thrown as an exception.
		/// </summary>
		[DllImport("HelloCS.dll", EntryPoint = "pinvokeTest3", ExactSpelling = true, PreserveSig = false, CharSet = CharSet.Ansi), My("Jane", "Doe") ]
		private static extern void pinvokeTest3() ;


		public static void Main (String[] argv)
		{
			SimpleTest st = new SimpleTest(100);
			
			Console.WriteLine(WELBEZO);

			string s = "\x3Hello World\n\n";
			Console.WriteLine(s);
			// test simple ops
			test();
			long longValue = 1000;
			double d = 12.3;

			// Because an object[] is passed, params uses it as is, so testLong gets args of length
			// 2.
			object[] trueArgs = {longValue, d};

			testLong(trueArgs);
			// test DupX
			st.testDupX();

			// test iterative statements
			testForLoop();
			// Prints 0 through 4.
			testWhileLoop(5);
			// Prints 12, as traced in testLabelledStatement.
			testLabelledStatement(6);

			// test array
			arrayTest();

			// test switch
			testSwitch(4);
					
			// test exception
			testException(true);
			testException(false);

			// test finally clause
			testFinally(true);
			// No exception is thrown, but the finally line still prints.
			testFinally(false);

			// test lock 
			st = new SimpleTest (100);

			st.testLock();

			st = new ChildClass (1000);

			// Prints the ChildClass line, then the SimpleTest line through base.testLock.
			st.testLock();

			ChildClass cc = st.testConstructor();
			// Prints 100, the argument given to the reflected constructor.
			Console.WriteLine(cc.which);

			// test foreach
			st.foreachTest();

			// test delegate
			st.testDelegate();

			// test property
			st.Which = 1000;
			Console.WriteLine("Testing property Which = {0}", st.Which);

			// test indexer
			Console.WriteLine("Testing indexer ...");
			// Writes days[0] through the long-indexed indexer; the next line prints 100.
			st[0] = 100;
			Console.WriteLine(st[0]);
		}

		private void add_Clicked ()
		{
		}

		private static int testLong (params Object[] args)
		{
			return 0;
		}

		private void testDupX ()
		{
			int local = 0;

			// A compound assignment yields the updated field, so with count at 100 both i and
			// count become 110.
			int i = count += 10;
			Console.WriteLine("You should see 110 here : " + i);

			// An assignment expression evaluates to the assigned value, so this prints count,
			// still 110.
			Console.WriteLine("You should see 110 here : " + (local = count));
		}


		private static void arrayTest ()
		{
			int[] x = new int[10];

			string[] y = new String[10];

			for (int i = 0; i < x.Length; i++)
			{
				x[i] = i;
				y[i] = "Jane Doe";
			}
			// Each slot holds its own index, so this prints 3.
			Console.WriteLine(x[3]);
			Console.WriteLine(y[3]);

			// test multidimension
			int[,] y1 = new int[10,10];
			// These arrays hold 100 and 120 elements.
			int[,] y2 = new int[6,20];
		}

		private static void test ()
		{
			int i = 100;

			// i starts at 100, so the else branch runs and 99 is printed.
			if (i < 100)
				i++;
			else 
				i--;

			bool flag = false;
			bool flag1 = !flag;

			Console.WriteLine(i);	
			
		}

		protected static void testForLoop ()
		{
			int num = 0;

			for (int i = 0; i < 1000; i++)
				num ++;

			Console.WriteLine(num);
		}

		private static void testWhileLoop (int limit)
		{
			for (int i = 0; i < limit; i++)
				Console.WriteLine(i);
		}

		private static void testContinueStatement (long l)
		{
			l ++;
			// After the first increment, the loop adds 1 for i = 0, 1, 3 and 4, so an input of 0
			// prints 5.
			for (int i = 0; i < 5; i ++)
			{
				if (i == 2)
					continue;

				l ++;
			}
			Console.WriteLine(l);
		}

		private static void testBreakStatement (long l)
		{
			l ++;
			// Only i = 0 and 1 add before the break, so an input of 0 prints 3.
			for (int i = 0; i < 5; i ++)
			{
				if (i == 2)
					break;

				l ++;
			}
			Console.WriteLine(l);
		}

		private static void testLabelledStatement (long l)
		{
			l ++;
			int j = 0;
			int k = 0;
		// Trace for l = 6: l becomes 7, and the first pass reaches k == 4, sets k to 5 and jumps
		// back here, which resets j. Each later j pass runs k up to l and then raises l by one, so
		// five passes print 12.
		outer:
			while (true)
			{
				for (j = 0; j < 5; j ++)
				{
					// This loop has no initializer, so k carries over between passes.
					for (; k < l; k ++)
					if (k == 4)
						{ k ++; goto outer; }

					l ++;
				}
				break;
			}
			Console.WriteLine(l);		
		}

		private int loopTest (int limit)
		{
			int i;
			// Trace for limit 10: i = 0 is skipped, and 1 becomes 7, then 8 after the loop step.
			// Next, 8 becomes 14, then 15, which ends the loop and returns 15. A limit of 0 or
			// less returns 0.
			for (i = 0; i < limit; i ++)
			{

				if (i == 0)
					continue;

				i ++;
				i += 5;
								
				if (i == 10)
					break;
			}

			return i;
		}

		private static void testSwitch (int i)
		{
			string month = null;

			// An input of 4 prints Apr; 0 and 9 through 11 print Default.
			switch (i)
			{
				case 1 :  month = "Jan";
						break;
				case 2 :  month = "Feb";
						break;
				case 3 : month = "Mar";
						break;
				case 4 :  month = "Apr";
						break;
				case 5 :  month = "May";
						break;
				case 6 :  month = "Jun";
						break;
				case 7 :  month = "Jul";
						break;
				case 8 : month = "Aug";
						break;
				case 12 : month = "Dec";
						break;
				default : month = "Default";
						break;
			}
			Console.WriteLine(month);
		}

		private static void testSwitch_1 (int i)
		{
			string month = null;

			switch (i)
			{
				case 1 :  month = "Jan";
						// Jumping to case 6 overwrites month, so an input of 1 prints Jun.
						goto case 6;
				case 2 :  month = "Feb";
						break;
				case 3 : month = "Mar";
						break;
				case 4 :  month = "Apr";
						break;
				case 5 :  month = "May";
						break;
				case 6 :  month = "Jun";
						break;
				case 7 :  month = "Jul";
						break;
				case 8 : month = "Aug";
						break;
				case 12 : month = "Dec";
						break;
				default : month = "Default";
						break;
			}
			Console.WriteLine(month);
		}

		private static void testSwitch_2 (int i)
		{
			string month = null;

			switch (i)
			{
				// month is always null on entry, so an input of 1 prints Jan.
				case 1 :  if (month == null)
							month = "Jan";
						else 
							goto case 6;
						break;
				case 2 :  month = "Feb";
						break;
				case 3 : month = "Mar";
						break;
				case 4 :  month = "Apr";
						break;
				case 5 :  month = "May";
						break;
				case 6 :  month = "Jun";
						break;
				case 7 :  month = "Jul";
						break;
				case 8 : month = "Aug";
						break;
				case 12 : month = "Dec";
						break;
				default : month = "Default";
						break;
			}
			Console.WriteLine(month);
		}

		private static void testException (bool throwit)
		{
			// Only a SimpleException is caught; when throwit is false, the method returns
			// silently.
			try {
				throwException(throwit);
			} catch (SimpleException e) {
				Console.WriteLine(e.msg);
			}
		}
		
		private static void testFinally (bool throwit)
		{
			// The inner catch prints msg first, and the outer finally then prints on both paths.
			try {
				try {
					throwException (throwit);
				} catch (SimpleException e) {
					Console.WriteLine(e.msg);
				}
			} finally {
				Console.WriteLine("Finally clause called");
			}
		}
		
		private static void throwException (bool throwit)
		{
			if (throwit) 
				throw new SimpleException();
		}
		
		
		// simple example.
		internal virtual void testLock ()
		{
			Console.WriteLine("SimpleTest.testLock() called");

			int i = 0;

			// Locks on the instance itself, so other code locking the same object waits.
			lock (this)
			 {
				i ++;
			 }
		}

		internal void testLock1 ()
		{
		}


		internal ChildClass testConstructor ()
		{
			Console.WriteLine("testConstructor() ...");
			// A name without an assembly is looked up only in the calling assembly and the core
			// library; if it is not found, the result is null.
			Type ty = Type.GetType("Test.ChildClass");

			// NonPublic is needed because ChildClass's constructors are internal, and the single
			// Int32 type selects the one-argument constructor.
			return (ChildClass) ty.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] {Type.GetType("System.Int32")}, null).Invoke(new object[] { 100 });
		}

		private void foreachTest ()
		{
			int[] arr = {4, 5, 6, 1, 2, 3, -2, -1, 0};

			foreach (int version in arr)
			{
				Console.WriteLine(version);
			}
		}

		private static string myStringMethod (int myInt)
		{
			if (myInt > 0)
				return "positive";
			else if (myInt < 0)
				return "negative";
			else
				return "zero";
		}

		private void testDelegate ()
		{
			// Method-group conversion binds myStringMethod, and the next line prints "5 is
			// positive;".
			myMethodDelegate md = myStringMethod;
			Console.WriteLine ("{0} is {1};",  5, md(5));
		}

		/// <summary>
		/// An out parameter must be assigned before return, so the caller's value is replaced by
		/// 34.
		/// </summary>
		private bool testOutParam (out int age)
		{
			age = 34;
			return true;
		}

		/// <summary>
		/// Unlike out, ref needs an initialized argument, which is then overwritten with 34.
		/// </summary>
		private bool testRefParam (ref int age)
		{
			age = 34;
			return true;
		}

		private void testIfStatement (int num)
		{
			if (num == 0)
				return;

			int i = 50;

			int j = 200;
		}

		private void marshalTest ([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 40)] int[] args)
		{
		}

		/// <summary>
		/// The return value is marshaled as IDispatch, and SizeParamIndex 1 takes the array length
		/// from len.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public object marshalTest ([MarshalAs(UnmanagedType.LPStr)] string s, int len, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] int[] args)
		{
			return null;
		}

		public void marshalTest1 ([MarshalAs (UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_PTR)] int[] args)
		{
		}

		public void marshalTest2 ([MarshalAs (UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VECTOR | VarEnum.VT_UI8)] int[] args)
		{
		}

		public void marshalTest3 ([MarshalAs (UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BYREF | VarEnum.VT_I8)] int[] args)
		{
		}

		/// <summary>
		/// The marshaler type is named by a string and resolved during marshaling.
		/// </summary>
		public void marshalTest4 ([MarshalAs (UnmanagedType.CustomMarshaler, MarshalType = "SimpleMarshaler")] int[] args)
		{
		}

		[My ("Jane", "Doe")]
		private void customAttributeTest ([My (true)] int age)
		{
		}

		/// <summary>
		/// The return target attaches MyAttribute to the return value; the method attribute uses
		/// the Type, string constructor.
		/// </summary>
		[return: My (true)]
		[My (typeof(string), "Doe")]
		private int customAttributeTest1 ()
		{
			return 100;
		}

		[My (new string[] {"Jane", "Doe", "124"})]
		private void customAttributeTest2 ()
		{
		}

		[My (TypeAttributes.Public, false)]
		private void customAttributeTest3 ()
		{
		}

		[My(true)]
		private void customAttributeTest4 ()
		{
		}

		[My (SimpleEnum.third)]
		private void customAttributeTest5 ()
		{
		}
	
		/// <summary>
		/// The named argument sets the public name field after the bool constructor runs.
		/// </summary>
		[My (false, name = "NamedField")]
		private void customAttributeTest6 ()
		{
		}

		[My (Kind = 100)]
		private void customAttributeTest7 ()
		{
		}

		[My (TypeAttributes.Public)]
		private void customAttributeTest8 ()
		{
		}

		/// <summary>
		/// null converts to string, which selects the string, int constructor.
		/// </summary>
		[My(null, 123)]
		private void customAttributeTest9 ()
		{
		}

		[My (ByteEnum.third)]
		private void customAttributeTest10 ()
		{
		}

		[My ((ushort)123, 'C')]
		private void customAttributeTest11 ()
		{
		}

		/// <summary>
		/// A uint array does not convert to string[], so this binds to the object constructor.
		/// </summary>
		[My (new uint[] {123, 456})]
		private void customAttributeTest12 ()
		{
		}

		private int tempLocalTest ()
		{
			int age = 100;
			Console.WriteLine("tempLocalTest()");
			int j = 10;
			return age;
		}

		/// <summary>
		/// Sequential layout marshals fields in declaration order.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		protected internal class NestedType
		{
			/// <summary>
			/// Unrelated to the outer pData field; the constructor copies num into it.
			/// </summary>
			public int pData;

			public NestedType (int num)
			{
				pData = num;
			}
		}

		public interface NestedInterface
		{
			int sum (int x, int y);
		}

		/// <summary>
		/// Nested and private by default; testDelegate binds myStringMethod to it.
		/// </summary>
		[My]
		delegate string myMethodDelegate (int myInt);

		// test default value for all modifiers.
		public virtual void publicVirtualMethodTest (SimpleTest st)
		{
		}
	}


	/// <summary>
	/// Forwards i to the protected int constructor, so which is set.
	/// </summary>
	class ChildClass : SimpleTest
	{
		internal ChildClass (int i) : base(i)
		{
		}

		internal ChildClass (int i, int j) : base(i)
		{
		}

		/// <summary>
		/// Prints its own line before the base version, so both messages appear in that order.
		/// </summary>
		internal override void testLock ()
		{
			Console.WriteLine("ChildClass.testLock() called");
			base.testLock();
		}

		/// <summary>
		/// Hides the base testLock1, so calls through a SimpleTest reference reach the base method.
		/// </summary>
		internal void testLock1 ()
		{
		}

		internal virtual void testLock2 ()
		{
		}
	}
}
