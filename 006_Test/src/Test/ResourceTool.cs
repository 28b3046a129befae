using System;
using System.Resources;
using System.IO;

namespace Test
{
	class ResourceTool
	{
		public static void Run(String[] args)
		{
		//Create a resource file named Test.myStrings.resources
		if (args.Length == 1 && args[0] == "-gen")
		{
		 IResourceWriter rw = new ResourceWriter("Test.myStrings.resources");
		 rw.AddResource("color1", "red");
		 rw.AddResource("color2", "green");
		 rw.AddResource("color3", "blue");
		 rw.Close();
		}
		else
		{
		 // Lookup a resource from the resource file.
		 ResourceManager rm = new ResourceManager("Test.myStrings", typeof(ResourceTool).Assembly);
		 Console.WriteLine(rm.GetString("color1"));

		 // Read the embedded resource file
		 Stream s = typeof(ResourceTool).Assembly.GetManifestResourceStream(typeof(global::Placeholder.Sentinel), "myStrings.txt");
		 // The buffer holds at least 1000 bytes, so an empty or short stream still gets a usable
		 // array; s.Length must fit in an int.
		 byte[] buffer = new byte[Math.Max(1000, (int) s.Length)];
		 int length = (int) s.Length;
		 int read = 0;
		 while (length > 0)
		 {
			 // Read may return fewer bytes than asked, so the loop advances the offset and shrinks
			 // the remaining count until all are read.
			 int n = s.Read(buffer, read, length);
			 // We now have successfully read "n" number of bytes
			 for (int i = 0; i < n; i++) Console.Write(buffer[read + i].ToString()); 
			 // A zero-byte read ends the loop even if length is still above zero.
			 if (n == 0) break;
			 read += n;
			 length -= n;
		 }
		 s.Close();
		 Console.WriteLine();
		 Console.WriteLine("number of bytes read: "+read);
		}
		}
	}
}
