/*
 * Declares an interface whose single method maps two ints to an int.
 */
namespace @abstract
{
	public interface @abstract
	{
		int @abstract(int @base, int @bool);
	}
}
