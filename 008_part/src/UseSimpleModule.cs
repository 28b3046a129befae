/// <summary>
/// Main creates a SimpleModule and calls its test; sum adds two ints and subclasses may override
/// it.
/// </summary>
public class UseSimpleModule : SimpleModule.NestedInterface
{
    public static void Main()
    {
        SimpleModule module = new SimpleModule();
        module.test();
    }

    public virtual int sum(int x, int y)
    {
        return x + y;
    }
}
