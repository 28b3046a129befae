/*
 * Supplies a plain integer sum that subclasses can override, as OffsetAdder does.
 */
namespace Arithmetic {
    class Adder : MyPublicLib.SimpleInterface {
        /// <summary>
        /// Example: sum(2, 3) returns 5.
        /// </summary>
        public virtual int sum(int x, int y) => x + y;
    }
}
