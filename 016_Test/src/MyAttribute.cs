/*
 * Defines the custom attribute applied across SimpleTest. Its constructor overloads accept bool,
 * string, string array, Type, enum, ushort with char, or object arguments. A public name field and
 * the Kind property can be set as named arguments.
 */
using System;
using System.Reflection;


namespace Test
{

	class MyAttribute : Attribute
	{
		public string name;
		private int kind;
	
		public int Kind
		{
			get {return kind; }
			set { kind = value; }
		}
	

		public MyAttribute ()
		{
		}

		public MyAttribute (string s, int i)
		{
		}
		
		public MyAttribute (bool flag)
		{
		}

		public MyAttribute (string value1, string value2)
		{
		}

		public MyAttribute (string[] values)
		{
		}

		public MyAttribute (Type value1, string value2)
		{
		}

		public MyAttribute (TypeAttributes value1, bool value2)
		{
		}

		public MyAttribute (SimpleEnum value1)
		{
		}

		public MyAttribute (ByteEnum value1)
		{
		}

		public MyAttribute (ushort value1, char c)
		{
		}

		/// <summary>
		/// Takes arguments that no other overload accepts, such as a uint array or a lone
		/// TypeAttributes value.
		/// </summary>
		public MyAttribute (object o)
		{
		}
	}
}
