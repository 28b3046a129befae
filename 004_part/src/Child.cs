/// <summary>
/// Overrides the inherited sum to return x + y minus 100, so sum(3, 4) yields -93.
/// </summary>
class Child : InterfaceImpl
{
   public override int sum(int x, int y) { return x + y - 100; }
}
