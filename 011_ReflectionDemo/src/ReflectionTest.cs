/*
 * Reads a private instance field by name through reflection, first with a name the class lacks, so
 * GetField returns null and GetValue throws, then with the real name, printing 1234.
 */
using System;
using System.Reflection;

class ReflectionTest {
   int which;
   string name;

   ReflectionTest(int which) {
      this.which = which;
      this.name = "My Name";
   }

   public static void Main() {
      int val = 1234;
      ReflectionTest t = new ReflectionTest(val);

      try {
         FieldInfo field = typeof(ReflectionTest).GetField("which123",
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
         Console.WriteLine("You should see {0}, here: {1}", val, field.GetValue(t));
      } catch (Exception ex) {
         Console.WriteLine("You should see an exception here:");
         Console.WriteLine(ex);
      }
      Console.WriteLine();

      try {
         // NonPublic is required because which has default private access; without it GetField
         // would return null here too.
         FieldInfo field = typeof(ReflectionTest).GetField("which", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
         Console.WriteLine("You should see {0}, here: {1}", val, field.GetValue(t));
      } catch (Exception ex) {
         Console.WriteLine(ex);
      }

      // Main sits inside the class, so it can read the private field directly with no reflection.
      Console.WriteLine("name = {0}", t.name);
   }
}
