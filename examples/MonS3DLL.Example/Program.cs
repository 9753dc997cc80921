using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MonS3DLL.Example
{
    /// <summary>
    /// Usage: MonS3DLL.Example.exe FuncName [kind:value ...], kinds bool, byte, word, int, card, str,
    /// date (yyyy-MM-dd), data (a file's bytes), array (an item count). Prints the reply's values.
    /// FuncInitialize runs first, as the host runs it after loading the library.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: MonS3DLL.Example.exe FuncName [kind:value ...]");
                return 2;
            }
            object[] values = args.Skip(1).Select(Parse).ToArray();
            try
            {
                // The host initializes the library once after loading it: Czech texts, no log.
                if (args[0] != "FuncInitialize")
                    Host.Call("FuncInitialize", false, "", false);
                foreach (object value in Host.Call(args[0], values))
                    Console.WriteLine(value is byte[] data ? "data " + data.Length + " bytes" : value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, CultureInfo.InvariantCulture));
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
                return 1;
            }
        }

        static object Parse(string arg)
        {
            int colon = arg.IndexOf(':');
            string kind = arg.Substring(0, colon), text = arg.Substring(colon + 1);
            switch (kind)
            {
                case "bool": return bool.Parse(text);
                case "byte": return byte.Parse(text);
                case "word": return ushort.Parse(text);
                case "int": return int.Parse(text);
                case "card": return uint.Parse(text);
                case "str": return text;
                case "date": return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                case "data": return File.ReadAllBytes(text);
                case "array": return new Count(uint.Parse(text));
                default: throw new ArgumentException("unknown kind " + kind);
            }
        }
    }
}
