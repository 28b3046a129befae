/// <summary>
/// Declares an extern unmanaged entry routine returning uint with no managed body, and a class
/// holding a constant and a static instance of itself.
/// </summary>
unsafe class Module
{
        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                    System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public static extern uint _mainCRTStartup();
}

class Simple {
    public const int i = 100;                      
    /// <summary>
    /// The type's static initialization creates one shared instance.
    /// </summary>
    public static Simple s = new Simple();
}
