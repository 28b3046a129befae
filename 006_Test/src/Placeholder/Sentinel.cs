/*
 * Provides an empty type whose namespace scopes the embedded myStrings.txt resource name.
 */
namespace Placeholder
{
	/// <summary>
	/// Passing this type makes the resource lookup resolve "Placeholder.myStrings.txt".
	/// </summary>
	class Sentinel
	{
	}
}
