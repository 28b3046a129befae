// Stand-in for an outside assembly's marker attribute, which can't be had here.
// The attribute only marks a method; this class is that marker and nothing more.
using System;

namespace Remotesoft.Obfuscator
{
	public class ObfuscateMethodAttribute : Attribute
	{
	}
}
