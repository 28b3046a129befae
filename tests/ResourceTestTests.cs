/*
 * Runs 006_Test in this process through Runner and checks what it prints. With -gen, it checks the
 * resource file the program writes into its working folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using Xunit;

public class ResourceTestTests
{
    [Fact]
    public void PrintsEmbeddedColorAndTextBytes()
    {
        byte[] text = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../006_Test/src/Test/myStrings.txt"));
        // Each byte of the text file is printed in decimal with no separator; bytes 65 and 10 give
        // "6510".
        string expected = "red\n" + string.Concat(text.Select(b => b.ToString())) + "\nnumber of bytes read: " + text.Length + "\n";

        Assert.Equal(expected, Runner.Run("006_Test"));
    }

    [Fact]
    public void GenWritesTheColorsIntoTheWorkingFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        string working = Environment.CurrentDirectory;
        // The program writes into the current directory, so that directory is changed to a fresh
        // temp folder and restored in finally even if Run throws.
        Environment.CurrentDirectory = folder;
        try { Runner.Run("006_Test", "-gen"); }
        finally { Environment.CurrentDirectory = working; }

        using (ResourceReader reader = new ResourceReader(Path.Combine(folder, "Test.myStrings.resources")))
        {
            var colors = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value);
            Assert.Equal(new[] { "red", "green", "blue" }, new[] { colors["color1"], colors["color2"], colors["color3"] });
        }
        // The folder is deleted only when the asserts pass.
        Directory.Delete(folder, true);
    }
}
