namespace Rankings.A.A
{
	/// <summary>
	/// The base of MyPublicLib.SimpleTest; nothing uses its members, so it has none.
	/// </summary>
	public class BaseTest
	{
	}
}
