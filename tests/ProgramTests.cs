/*
 * Runs the Combine assembly's entry point in-process with given arguments, capturing console
 * output, then checks that output and the files left in a temporary directory, which each test
 * instance gets fresh.
 */
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    string TempFile(string name, string text = null)
    {
        string path = Path.Combine(dir, name);
        // Without text only the path is built, so no file exists there.
        if (text != null) File.WriteAllText(path, text);
        return path;
    }

    static string Run(params string[] args)
    {
        var output = new StringWriter();
        // Console output stays redirected after the call.
        System.Console.SetOut(output);
        Assembly.Load("Combine").EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    [Fact]
    public void CombinesFilesAndKeepsBackup()
    {
        string a = TempFile("a.txt", "one\ntwoXYZ"), b = TempFile("b.txt", "three\nfour\n");
        TempFile("a.txt1", "stale");
        // Expected result keeps seven of a's ten characters, dropping "XYZ", then appends b.
        Assert.Equal("Finish\n", Run(a, b, "3"));
        Assert.Equal("one\ntwothree\nfour\n", File.ReadAllText(a));
        Assert.Equal("one\ntwoXYZ", File.ReadAllText(a + ".backup"));
    }

    [Fact]
    public void OtherArgumentCountPrintsVersionAndUsage()
    {
        Assert.Equal("Combine.exeVer：1.0.0.0\nUsage: Combin.exe FILE_1 FILE_2 OFFSET\n", Run());
    }

    [Fact]
    public void ErrorPathsLeaveFile1Unchanged()
    {
        string a = TempFile("a.txt", "abc"), b = TempFile("b.txt", "d");
        // An offset of four exceeds the three-character file, yet Finish still prints.
        string output = Run(a, b, "4");
        Assert.StartsWith("Exception: ", output);
        Assert.EndsWith("Finish\n", output);
        // A missing second file yields no output.
        Assert.Equal("", Run(a, TempFile("missing.txt"), "1"));
        Assert.Equal("abc", File.ReadAllText(a));
        Assert.False(File.Exists(a + ".backup"));
    }
}
