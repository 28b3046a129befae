/// <summary>
/// Overrides sum with the same addition and seals it against further overrides.
/// </summary>
class Child : UseSimpleModule
{
    public sealed override int sum(int x, int y)
    {
        return x + y;
    }
}
