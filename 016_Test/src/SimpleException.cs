/*
 * An exception whose msg field holds the fixed text that SimpleTest's handlers print.
 */
using System;


namespace Test
{
	public class SimpleException : Exception
	{
		internal string msg = "This is a simple exception";

		public SimpleException ()
		{
		}
	}
}
