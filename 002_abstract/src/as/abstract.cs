/*
 * Defines an attribute class with a public Title field, an int property and many constructor
 * overloads. The overloads take varied argument kinds, but every constructor body is empty, so the
 * arguments are dropped.
 */
using System;

namespace @as
{
	using @base;
	using @bool;

	class @abstract : Attribute
	{
		public string Title;
		int anInt;
		/// <summary>
		/// Reads and writes the private anInt field directly, with no checks.
		/// </summary>
		public	int anIntProp
		{
			get
			{
				return anInt;
			}
			set
			{
				anInt = value;
			}
		}

		public @abstract() {}

		public @abstract(string testStr, int testInt) {}

		public @abstract(bool testBool) {}

		public @abstract(string testStr, string testStr2) {}

		public @abstract(string[] params_test) {}

		public @abstract(Type type_test, string testStr) {}

		public @abstract(System.Reflection.TypeAttributes type_attrib, bool testBool) {}

		public @abstract(global::@bool.@abstract @enum) {}

		public @abstract(global::@base.@as class_test) {}

		public @abstract(ushort unsigned, char testChar) {}

		public @abstract(Object objectTest) {}
	}
}
