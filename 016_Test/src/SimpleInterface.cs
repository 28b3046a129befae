/*
 * Extends IRoot with sum, so implementers must supply both methods.
 */
namespace Test
{
	public interface SimpleInterface : IRoot
	{
		int sum (int x, int y);
	}
}
