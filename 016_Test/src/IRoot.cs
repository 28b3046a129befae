/*
 * Base interface requiring a string-returning root method, which SimpleInterface inherits.
 */
namespace Test
{
	public interface IRoot
	{
		string root ();
	}
}
