using System;
using System.IO;

// Usage: meedit60.Example <file.mrk> [field]
// Adds the field (by default a 500 note) to every record, as the host does, and prints the result.
class Program
{
    static void Main(string[] args)
    {
        var editor = new meedit60.meedit60();
        editor.UpdateStatus += (sender, e) => { };
        string source = args[0];
        string field = args.Length > 1 ? args[1] : @"=500  \\$aAdded by meedit60.Example.";
        string result = editor.AddField(ref source, ref field, meedit60.meedit60.DEFAULT, out int count);
        Console.WriteLine(result + " (" + count + " fields added)");
        Console.Write(File.ReadAllText(result, editor.FileEncoding));
    }
}
