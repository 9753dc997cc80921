/*
 * Reads the input bytes as code page 1252 text, converts that with MARC8UTF8, and writes the
 * result as UTF-8 with no byte order mark.
 */
using System;
using System.IO;
using System.Text;

// Usage: meCharacterSet.Example <MARC-8 file> <UTF-8 output file>
class Program
{
    static void Main(string[] args)
    {
        string marc8 = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(args[0]));
        File.WriteAllText(args[1], new meCharacterSet.MARCDictionary().MARC8UTF8(marc8), new UTF8Encoding(false));
        Console.WriteLine("Written to " + args[1]);
    }
}
