/*
 * Declares the delegate type for the static Changed event in SimpleTest.
 */
using System;


namespace Test
{
	[My]
	public delegate void ChangedEventHandler (object sender, EventArgs e);
}
