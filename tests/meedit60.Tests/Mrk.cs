using System;
using System.IO;

namespace meedit60.Tests
{
    /// <summary>Mnemonic (.mrk) files for the tests, and the façade as the host sets it up.</summary>
    static class Mrk
    {
        public const string Two =
            "=LDR  00000nam  2200000 a 4500\n=001  1\n=245  10$aFirst title /$cAnn Author.\n=650  \\0$aCats.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  2\n=245  10$aSecond title.\n=500  \\\\$aA note.\n\n";

        public static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text.Replace("\n", Environment.NewLine));
            return path;
        }

        public static string Read(string path)
        {
            return File.ReadAllText(path).Replace(Environment.NewLine, "\n");
        }

        /// <summary>The façade with a subscriber on UpdateStatus, as the host has.</summary>
        public static meedit60 Editor()
        {
            var editor = new meedit60();
            editor.UpdateStatus += (sender, e) => { };
            return editor;
        }
    }
}
