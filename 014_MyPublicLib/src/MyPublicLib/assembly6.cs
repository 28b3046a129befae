/*
 * Declares a SimpleTest subclass that writes its constructor and method calls to the console, a
 * three-value enum, and an attribute class whose constructor overloads take many argument types
 * (strings, arrays, Type, enums, object).
 */
using System;
using System.Reflection;
using System.Reflection.Emit; 


namespace MyPublicLib {
class ChildClass :  SimpleTest {
  int which;
  public String name;

  public ChildClass() {}
  internal ChildClass(int i) : base(i) {
    // This class never assigns its own which field, so this always prints 0, while base.which
    // prints the base class's separate field.
    Console.WriteLine("this.which = {0}", which);
    Console.WriteLine("base.which = {0}", base.which);  
  }
  internal ChildClass(int i, int j) : base(i){}

  internal override void LockTest() {
    Console.WriteLine("ChildClass.testLock() called");
    // Logs first, then runs the base class's implementation.
    base.LockTest();
  }
  internal void testNonVirtual() {
    Console.WriteLine("ChildClass.testNonVirtual() called");
  }
  internal virtual void testVirtual() {
    Console.WriteLine("ChildClass.testVirtual() called");
  }
  internal virtual void testVirtual1() { }
}


enum SimpleEnum { first = 1, second = 2, third = 3}



internal class MyAttribute : Attribute {

  public String name;
  private int kind;
  public int Kind { get { return kind;} 
                    set { kind = value;}}

  public MyAttribute() {}
  /// <summary>
  /// Every overload discards its arguments, so only name and Kind can carry values once the
  /// attribute is applied.
  /// </summary>
  public MyAttribute(String s, int i) { }
  public MyAttribute(bool flag) { }
  public MyAttribute(String value1, String value2) { }
  public MyAttribute(String [] values) { }
  public MyAttribute(Type value1, String value2) { }
  public MyAttribute(TypeAttributes value1, bool value2) { }
  public MyAttribute(SimpleEnum value1) { }
  public MyAttribute( ByteEnum value1) { }
  public MyAttribute(ushort value1, char c) { }
  public MyAttribute(object o) { }
}

}
