/*
 * With "-gen" as the only argument, writes three color strings into a .resources file. Otherwise
 * it reads "color1" back through a ResourceManager and prints an embedded text resource's bytes as
 * decimal numbers.
 */
using System;
using System.Resources;
using System.Text;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
namespace Test {
	class ResourceTest {
		public static void Main(string[] args) {
			if(args.Length==1 && args[0] == "-gen" ) {
				IResourceWriter w = new ResourceWriter("Test.myStrings.resources");
				w.AddResource("color1", "red");
				w.AddResource("color2", "green");
				w.AddResource("color3", "blue");
				w.Close();
			} else {
				ResourceManager stringManager =
				new ResourceManager(
				"Test.myStrings", typeof(ResourceTest).Assembly);
				// Do a lookup in the String resource table.
				Console.WriteLine( stringManager.GetString( "color1" ) );
				// This overload prefixes the name with the namespace of ResourceTestOK, so it
				// looks for "TestOK.myStrings.txt".
				Stream s = typeof( ResourceTest ).Assembly.GetManifestResourceStream( typeof(TestOK.ResourceTestOK), "myStrings.txt" );
				byte[] buffer = new byte[1000];
				int l = (int) s.Length;
				int j = 0;
				while( l>0 ) {
					int i=s.Read( buffer, 0, Math.Min( l, buffer.Length ) );
					for( int k=0; k<i; k++ ) Console.Write( buffer[k].ToString() );
					// A zero-byte read means the stream ended before Length bytes arrived, so stop
					// rather than loop forever.
					if( i == 0 ) break;
					j+=i;
					l-=i;
				}
				s.Close();
				Console.WriteLine();
				Console.WriteLine( "number of bytes read: "+ j );
			}
		}
	}
}
