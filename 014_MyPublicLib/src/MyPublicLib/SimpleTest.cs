/*
 * Exercises a wide range of C# and runtime features through SimpleTest, whose static RunIt calls
 * many of its test methods in a fixed order and prints each result to the console. It builds plain
 * SimpleTest objects and Children.ChildClass objects, both directly and through reflection, to
 * show how overriding and hiding methods dispatch by reference type. The fields, P/Invoke
 * declarations and MarshalAs parameters carry interop metadata, and each DescribeAttribute usage
 * binds to one of that attribute's constructor overloads by argument type. The static Changed
 * event is shared by all instances, while count, which and days belong to each instance.
 */
using System; 
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MyPublicLib
{
	public interface SimpleInterface
	{
		int sum(int x, int y);
	}

	[Markers.DescribeAttribute]
	public class SimpleTest : Rankings.A.A.BaseTest
	{ 
		/// <summary>
		/// This interface is nested, so it is a different type from SimpleInterface even though
		/// both declare the same sum signature.
		/// </summary>
		public interface NestedInterface
		{
			int sum(int x, int y);
		}

		/// <summary>
		/// Sequential layout keeps pData at the field order given here when the type is marshaled,
		/// and CharSet.Unicode applies to any string fields it would carry.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		protected internal class NestedType
		{
			public int pData;
			public NestedType(int x){pData = x;}
		}

		private string p = "123";
		private readonly int q = 1000;
		private readonly string r = "ralsalix";
		private const bool k = true;
		private const byte l = 255;
		private const int m = 1;
		private const string n = "Welbezo";
		/// <summary>
		/// A const of a class type other than string can only be null, so o holds no object.
		/// </summary>
		[Markers.DescribeAttribute(true)]
		private const SimpleTest o = null;
		/// <summary>
		/// ChildClass declares its own private which, which hides this field inside ChildClass.
		/// Only this field is set by the SimpleTest(int) constructor and read by Which.
		/// </summary>
		protected internal int which;
		private byte[] days = new byte[10];
		[MarshalAs(UnmanagedType.LPStr)] 
		public string lpstr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=20)] 
		private int[] s;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)] 
		public string FixedText;

		/// <summary>
		/// testDupX adds 10 on each call, so a fresh instance's first call gives 110.
		/// </summary>
		private int count = 100;

		[Markers.DescribeAttribute]
		protected static event ChangedEventHandler Changed;

		[Markers.DescribeAttribute]
		public virtual int Which {
			get {return which;}
			set {which = value;}
		}

		/// <summary>
		/// The long index is bounds-checked against the 10-byte buffer days. Values outside 0..9
		/// throw IndexOutOfRangeException.
		/// </summary>
		public byte this[long index] {
		    get {return days[index];}
		    set {days[index] = value;}
		}

		protected virtual void OnChanged(EventArgs e) {
			// The null check skips raising the event when nothing has subscribed, so no
			// NullReferenceException is thrown.
			if(Changed != null) Changed(this, e);
		}
		public SimpleTest()
		{
		}

		/// <summary>
		/// The DLL and entry point are looked up on the first call, not when the class loads.
		/// </summary>
		[DllImport("HelloCS.dll", 
			EntryPoint="pinvokeTest", 
			CharSet=CharSet.Unicode, 
			CallingConvention=CallingConvention.StdCall)] 
		private static extern void pinvokeTest();

		[DllImport("HelloCS.dll", 
			EntryPoint="writeMessage")]
		private static extern void writeMessage();
		
		[DllImport("HelloCS.dll",
			EntryPoint="pinvokeTest2",
			ExactSpelling=true,
			CharSet=CharSet.Ansi)] 
		private static extern void pinvokeTest2();

		/// <summary>
		/// With PreserveSig=false, the native return is treated as an HRESULT, and a failure code
		/// is raised as an exception. ExactSpelling stops any search for an A- or W-suffixed name.
		/// </summary>
		[DllImport("HelloCS.dll",
			EntryPoint="pinvokeTest3",
			ExactSpelling=true,
			CharSet=CharSet.Ansi,
			PreserveSig=false)]
		private static extern void pinvokeTest3();
		
		[Markers.DescribeAttribute]
		delegate string SimpleDelegate(int i);
		
		/// <summary>
		/// Only sets which. The other fields keep their initializers, for example count = 100.
		/// </summary>
		protected SimpleTest(int x){which = x;}
		/// <summary>
		/// Chaining through this(x) sets which before str is printed.
		/// </summary>
		protected SimpleTest(int x, string str) : this(x)
		{
			Console.WriteLine(str);
		}

		public static void RunIt()
		{
			SimpleTest st = new SimpleTest(100);

			Console.WriteLine("Welbezo");

			string str = "\u0003Hello World\n\n";
			Console.WriteLine(str);
			test();
			long lngData = 1000;
			double dblData = 12.3;
			// The long and the double are boxed into the params array; testLong ignores them and
			// the returned 0 is discarded.
			SimpleTest.testLong(new object[] {lngData, dblData});
			
			// A new instance makes testDupX start from count = 100.
			SimpleTest st1 = new SimpleTest(100);
			st1.testDupX();
			testForLoop();
			testWhileLoop(5);
			// Traced with 6: sum becomes 7, j (0) never exceeds sum, so the goto never runs, and
			// five passes of the i loop raise sum to 12, which is printed.
			testLabelledStatement(6);
			arrayTest();
			testSwitch(4);
			testException(true);
			testException(false);
			testFinally(true);
			testFinally(false);
			// test standard call
			st = new SimpleTest(100);
			st.LockTest();
			st.NonVirtualTest();
			st.VirtualTest();
			// test virtual call
			st = new Children.ChildClass(1000);
			st.LockTest();
			st.NonVirtualTest();
			st.VirtualTest();
			Children.ChildClass child = (Children.ChildClass)st;
			child.LockTest();
			child.NonVirtualTest();
			child.VirtualTest();
			// CreateChild runs ChildClass(int) with 100, and newST.which reads SimpleTest's field
			// through the SimpleTest-typed reference, so 100 is printed.
			SimpleTest newST = st.CreateChild();
			Console.WriteLine(newST.which);
			st.testForeach();
			st.testDelegate();

			// ChildClass does not override Which or the indexer, so these write SimpleTest's which
			// and days[0] on the child object.
			st.Which = 1000;
			Console.WriteLine("Testing property Which = {0}", st.Which);
			Console.WriteLine("Testing indexer ...");
			st[0] = 100;
			Console.WriteLine(st[0]);
			Console.WriteLine();
			// Prints 97.
			Console.WriteLine("Calling module interface 100-3 = {0}", st.Subtract(100,3));
			Console.WriteLine();
			
			Console.WriteLine("Current Domain: {0}", AppDomain.CurrentDomain.FriendlyName);
			Console.WriteLine("Current Domain LoaderOptimization: {0}", AppDomain.CurrentDomain.SetupInformation.LoaderOptimization);
		}
		public static void dumpMetaData()
		{
			// global:: makes the lookup of MetaDataDumper start at the global namespace, so a
			// same-named type in an enclosing namespace cannot capture it.
			global::MetaDataDumper.dumpme();
			return;
		}

		protected int product(int i, int j)
		{
			return i*j;
		}
		private static int testLong(params object[] o)
		{
			return 0;
		}
		private void testDupX()
		{
			int j = 0;
			// Assigns the field first and then copies it into i, so both printed values match:
			// starting from count = 100 this gives 110.
			int i = this.count = this.count + 10;
			Console.WriteLine("You should see 110 here : " + i);
			Console.WriteLine("You should see 110 here : " + (j = this.count));
			return;
		}
		private static void arrayTest()
		{
			int[] myIntArray = new int[10];
			string[] myStrArray = new String[10];
			for (int i = 0; i < myIntArray.Length; ++i) 
			{
				myIntArray[i] = i;
				myStrArray[i] = "Solvivio Soldalix";
			}
			// Prints 3, because each slot was filled with its own index.
			Console.WriteLine(myIntArray[3]);
			Console.WriteLine(myStrArray[3]);
			// Both arrays are zero-filled, with 100 and 120 elements.
			int[,] rectangularArray = new int[10,10];
			int[,] rectangularArray1 = new int[6,20];

			return;
		}
		public static void test()
		{
			// 100 is not below 100, so i drops to 99, which is printed.
			int i = 100;
			if(i < 100) i++;
			else i--;
			bool flag = false;
			bool flag1 = !flag;
			Console.WriteLine(i);
		}

		protected static void testForLoop()
		{
			Console.WriteLine("SimpleTest.testForLoop()");
			int sum = 0;
			for(int i = 0; i < 100; i++) sum++;
			Console.WriteLine(sum);
		}
		/// <summary>
		/// Prints 0 through i-1, and nothing when i is 0 or negative.
		/// </summary>
		private static void testWhileLoop(int i){
			for(int j = 0; j < i; j++) Console.WriteLine(j);
		}
		/// <summary>
		/// sum is a copy, so the caller's value is untouched. Starting from 0, it prints 5: one
		/// increment up front and four in the loop, because i == 2 is skipped.
		/// </summary>
		private static void testContinueStatement(long sum)
		{
			sum++;
			for(int i = 0; i < 5; i++){
				if(i == 2) continue;
				sum++;
			}
			Console.WriteLine(sum);
		}
		/// <summary>
		/// Starting from 0, it prints 3: one increment up front, then two for i = 0 and 1 before
		/// the break.
		/// </summary>
		private static void testBreakStatement(long sum)
		{
			sum++;
			for(int i = 0; i < 5; i++){
				if(i == 2) break;
				sum++;
			}
			Console.WriteLine(sum);
		}
		private static void testLabelledStatement(long sum)
		{
			sum++;
			int i=0;
			int j=0;
outLoop:	
			while (true){
				for(i=0; i < 5; i++){
					for(; j > sum; j++)
						if(j==4)
							goto outLoop;
						// This statement is the body of the i loop, not of the j loop above it.
						sum++;
				}
				break;
			}
			Console.WriteLine(sum);
		}
		/// <summary>
		/// Traced with x = 20: j goes 0, then 1 → 7, 8 → 14, 15 → 21, and the loop's j++ makes 22,
		/// which is returned. j is never 10 at the check, so the break does not run on this path.
		/// With x &lt;= 0 it returns 0.
		/// </summary>
		private int loopTest(int x){
			int j;
			for(j=0;j < x;j++){
				if(j==0)
					continue;
				j++;
				j = j+5;
				if(j == 10) break;
			}
			return j;
		}
		/// <summary>
		/// Months 9 to 11 have no case and fall to "Default".
		/// </summary>
		private static void testSwitch(int month){
			string monthName = null;
			switch(month){
				case 1:
					monthName = "Jan";
					break;
				case 2:
					monthName = "Feb";
					break;
				case 3:
					monthName = "Mar";
					break;
				case 4:
					monthName = "Apr";
					break;
				case 5:
					monthName = "May";
					break;
				case 6:
					monthName = "Jun";
					break;
				case 7:
					monthName = "Jul";
					break;
				case 8:
					monthName = "Aug";
					break;
				case 12:
					monthName = "Dec";
					break;
				default:
					monthName = "Default";
					break;
			}
			Console.WriteLine(monthName);
		}
		    
		private static void testSwitch_1(int month){
			string monthName = null;
			switch (month){
				case 1:
					monthName = "Jan";
					// Month 1 sets Jan, then jumps to case 6, which overwrites it, so "Jun" is
					// printed.
					goto case 6;
				case 2:
					monthName = "Feb";
					break;
				case 3:
					monthName = "Mar";
					break;
				case 4:
					monthName = "Apr";
					break;
				case 5:
					monthName = "May";
					break;
				case 6:
					monthName = "Jun";
					break;
				case 7:
					monthName = "Jul";
					break;
				case 8:
					monthName = "Aug";
					break;
				case 12:
					monthName = "Dec";
					break;
				default:
					monthName = "Default";
					break;
			}
			Console.WriteLine(monthName);
		}
		private static void testSwitch_2(int month){
			string monthName = null;
			switch(month){
				case 1:
				{
					// monthName is always null at this point, so case 1 prints Jan. The jump to
					// six would set Jun and leave through case 6's break.
					if(monthName == null)
						monthName = "Jan";
					else
						goto six;
				}
				break;
				case 2:
					monthName = "Feb";
					break;
				case 3:
					monthName = "Mar";
					break;
				case 4:
					monthName = "Apr";
					break;
				case 5:
					monthName = "May";
					break;
				case 6:
					six:
						monthName = "Jun";
					break;
				case 7:
					monthName = "Jul";
					break;
				case 8:
					monthName = "Aug";
					break;
				case 12:
					monthName = "Dec";
					break;
				default:
					monthName = "Default";
					break;
			}
			Console.WriteLine(monthName);
		}
		private static void testException(bool flag){
			try
			{
				// With true, the catch prints Detail. With false, nothing is printed.
				throwException(flag);
			}
			catch(SimpleException e)
			{
				Console.WriteLine(e.Detail);
			}
		}
		/// <summary>
		/// The finally line prints whether or not throwException threw. The inner catch handles the
		/// exception first.
		/// </summary>
		private static void testFinally(bool flag)
		{
			try
			{
				try
				{
					throwException(flag);
				}
				catch(SimpleException e)
				{
					Console.WriteLine(e.Detail);
				}
			}
			finally{
				Console.WriteLine("Finally clause called");
			}
		}
		private static void throwException(bool flag){
			if(flag) throw new SimpleException();
		}

		internal virtual void LockTest()
		{
			Console.WriteLine("SimpleTest.testLock() called");
			int i = 0;
			// This takes the instance's monitor, so two threads calling LockTest on the same
			// object run the block one at a time.
			lock(this){
				i++;
			}
		}
		internal void NonVirtualTest(){Console.WriteLine("SimpleTest.testNonVirtual() called");}
		internal virtual void VirtualTest() {Console.WriteLine("SimpleTest.testVirtual() called");}

		internal Children.ChildClass CreateChild(){
			Console.WriteLine("testConstructor() ...");
			Type theType = typeof(Children.ChildClass);
			// NonPublic is needed because ChildClass(int) is internal. The single-int signature
			// picks that overload over the (int, int) one.
			ConstructorInfo ci = theType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[1]{typeof(int)}, null);
			// The 100 is boxed. The ChildClass constructor prints this.which = 0 and base.which =
			// 100.
			return (Children.ChildClass)ci.Invoke(new object[1]{100});
		}
		private void testForeach(){
			int[] myInt = {4,5,6,1,2,3,-2,-1,0};
			// Prints the nine values in array order, unsorted.
			foreach(int i in myInt) Console.WriteLine(i);
		}

		/// <summary>
		/// Maps a value to its sign word, with 0 giving "zero".
		/// </summary>
		private static string myStringMethod(int i)
		{
			if(i > 0) return "positive";
			else if(i < 0) return "negative";
			else return "zero";
		}
		private void testDelegate()
		{
			SimpleDelegate sd = new SimpleDelegate(SimpleTest.myStringMethod);
			// Prints "5 is positive;".
			Console.WriteLine("{0} is {1};", 5, sd(5));
		}

		/// <summary>
		/// An out parameter must be assigned before the method returns, whatever value the caller
		/// passed.
		/// </summary>
		private bool testOutParam(out int result){
			result = 34;
			return true;
		}

		/// <summary>
		/// Unlike out, a ref argument must be definitely assigned by the caller before the call.
		/// </summary>
		private bool testRefParam(ref int result){
			result = 34;
			return true;
		}

		private void testIfStatement(int num){
			if(num == 0) return;
			int y = 50;
			int x = 200;
		}

		private void marshalTest(
			[MarshalAs(UnmanagedType.LPArray, 
				SizeParamIndex=0, 
				SizeConst=40)] int[] arr){
		}

		/// <summary>
		/// The return value is marshaled as a COM IDispatch pointer, and SizeParamIndex=1 takes
		/// arr's element count from len.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)] 
		public object marshalTest(
			[MarshalAs(UnmanagedType.LPStr)]
			String buffer, 
			int len,  
			[MarshalAs(UnmanagedType.LPArray, 
				SizeParamIndex=1)] 
			int[] arr)
		{return null;}

		public void marshalTest1([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_PTR)] int[] arr) {}
    
		/// <summary>
		/// The SafeArray element type is two VarEnum flags combined by bitwise OR.
		/// </summary>
		public void marshalTest2([MarshalAs(UnmanagedType.SafeArray, 
					SafeArraySubType=(VarEnum.VT_UI8|VarEnum.VT_VECTOR))] 
				int[] arr)
		{}
    
		public void marshalTest3([MarshalAs(UnmanagedType.SafeArray, 
					SafeArraySubType=(VarEnum.VT_I8|VarEnum.VT_BYREF))] 
				int[] arr)
		{}
    
		/// <summary>
		/// The marshaler is named by string and resolved only when the call is marshaled.
		/// </summary>
		public void marshalTest4([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="SimpleMarshaler")] int[] arr){}

		[Markers.DescribeAttribute("Solvivio", "Soldalix")]
		private void t1([Markers.DescribeAttribute(true)] int x){}
		[Markers.DescribeAttribute(typeof(string), "Soldalix")]
		[return: Markers.DescribeAttribute(true)]
		private int t2(){return 100;}

		[Markers.DescribeAttribute(new string[]{"Solvivio", "Soldalix", "124"})]
		private void test1(){}
		[Markers.DescribeAttribute(TypeAttributes.Public, false)]
		private void test2(){}
		[Markers.DescribeAttribute(true)]
		private void test4(){}
		[Markers.DescribeAttribute(Rankings.Rank.third)]
		private void test5(){}
		private void test3(){}
		private void test10(){}
		/// <summary>
		/// null with an int binds to the (string, int) constructor.
		/// </summary>
		[Markers.DescribeAttribute(null, 123)]
		private void test6(){}
		[Markers.DescribeAttribute(ByteEnum.third)]
		private void test7(){}
		[Markers.DescribeAttribute((ushort)123, 'C')]
		private void test11(){}
		/// <summary>
		/// No constructor takes TypeAttributes alone, so this binds to the object overload with the
		/// value boxed. The uint[] below does the same, because it does not convert to string[].
		/// </summary>
		[Markers.DescribeAttribute(TypeAttributes.Public)]
		private void test8(){}
		[Markers.DescribeAttribute(new uint[]{123, 456})]
		private void test9(){}

		private int tempLocalTest(){
			int temp = 100;
			Console.WriteLine("tempLocalTest()");
			int temp1 = 10;
			return temp;
		}

		/// <summary>
		/// Which is virtual, so an override in st's runtime type decides the printed value.
		/// </summary>
		public virtual void publicVirtualMethodTest(SimpleTest st)
		{
			Console.WriteLine("SimpleTest::publicVirtualMethodTest()");
			Console.WriteLine("st.Which = {0}", st.Which);
		}

		/// <summary>
		/// Overflow wraps unless the code is compiled in a checked context.
		/// </summary>
		public int Subtract(int first,
			       int second)
		{ 
			return first - second;
		}
	}
	/// <summary>
	/// testException and testFinally print Detail from the catch.
	/// </summary>
	public class SimpleException : Exception
	{
		internal string Detail = "This is a simple exception";
		public SimpleException(){}
	}
	[Markers.DescribeAttribute]
	public delegate void ChangedEventHandler(object sender, EventArgs e);
	/// <summary>
	/// The values are first=1, second=2 and third=3, stored as bytes.
	/// </summary>
	public enum ByteEnum : byte {first=1, second, third}
}
namespace Rankings
{
	internal enum Rank {first=1, second, third}
}
namespace Markers
{
	/// <summary>
	/// The constructors store none of their arguments; myInt changes only through SetStored.
	/// </summary>
	internal class DescribeAttribute : Attribute
	{
		public string Label;
		private int myInt;
		public int GetStored()
		{
			return myInt;
		}
		public void SetStored(int value)
		{
			myInt = value;
		}

		public DescribeAttribute(){}
		public DescribeAttribute(string str, int i){}
		public DescribeAttribute(bool flag){}
		public DescribeAttribute(string s1, string s2){}
		public DescribeAttribute(string[] myStr){}
		public DescribeAttribute(Type t, string s){}
		public DescribeAttribute(TypeAttributes t, bool flag){}
		public DescribeAttribute(Rankings.Rank foruse){}
		public DescribeAttribute(MyPublicLib.ByteEnum be){}
		public DescribeAttribute(ushort flags, char ch){}
		public DescribeAttribute(object obj){}
	}
}
