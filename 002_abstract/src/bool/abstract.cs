/*
 * Declares an enum starting at one, so second is 2 and third is 3.
 */
namespace @bool
{
	using global::@abstract;
	using @as;

	enum @abstract
	{
		first = 1,
		second,
		third
	}
}
