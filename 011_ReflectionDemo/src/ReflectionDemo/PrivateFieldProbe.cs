/*
 * Reads a private field through reflection: a lookup by a name the class lacks fails and the
 * exception is printed, then the real field is found and its value is read.
 */
using System;

using System.Reflection;

namespace ReflectionDemo
{


  class PrivateFieldProbe
  {
    private int which;

    private String name;

    private PrivateFieldProbe(int value)
    {

      which = value;
      name = "My Name";
    }

    public static void RunDemo()
    {
      int expected = 1234;
      PrivateFieldProbe probe = new PrivateFieldProbe(expected);
      try
	{
	  // No field has this name, so GetField returns null and the GetValue call throws into the
	  // catch.
	  FieldInfo field = typeof(PrivateFieldProbe).GetField("which123",
					   BindingFlags.Public |
					   BindingFlags.NonPublic |
					   BindingFlags.Instance);
	  Console.WriteLine("You should see {0}, here: {1}", expected, field.GetValue(probe));
	}
      catch (Exception err)
	{
	  Console.WriteLine("You should see an exception here:");
	  Console.WriteLine(err);
	}
      Console.WriteLine();
      try
	{
	  // NonPublic with Instance lets GetField find the private instance field, so this prints
	  // 1234.
	  FieldInfo field = typeof(PrivateFieldProbe).GetField("which",
					   BindingFlags.Public |
					   BindingFlags.NonPublic |
					   BindingFlags.Instance);
	  Console.WriteLine("You should see {0}, here: {1}", expected, field.GetValue(probe));
	}
      catch (Exception err)
	{
	  Console.WriteLine(err);
	}
      Console.WriteLine("name = {0}", probe.name);
    }
  }

}
