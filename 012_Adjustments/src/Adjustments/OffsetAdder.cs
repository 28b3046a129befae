namespace Adjustments {
    class OffsetAdder : Arithmetic.Adder {
        /// <summary>
        /// Example: sum(150, 50) returns 100; sums below 100 go negative.
        /// </summary>
        public override int sum(int x, int y) => x + y - 100;
    }
}
