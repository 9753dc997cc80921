/*
 * Runs one OpenRefine import or export from the command line, printing a dot for each status
 * update and then done or the error message. Any first argument other than import means export:
 * TSV when the output name ends in .tsv, JSON otherwise.
 */
using System;
using FormatHandler;

// Usage: FormatHandler.Example export <file.mrk> <out.json|out.tsv> | import <file.tsv> <out.mrk>
class Program
{
    static void Main(string[] args)
    {
        var refine = new OpenRefine();
        refine.UpdateStatus += (sender, e) => Console.Write(".");
        Exception err = null;
        if (args[0] == "import") refine.ImportData(args[1], args[2], ref err);
        else refine.ExportData(args[1], args[2], ref err, args[2].EndsWith(".tsv") ? OpenRefine.ExportFormats.tsv : OpenRefine.ExportFormats.json);
        Console.WriteLine(err == null ? " done: " + args[2] : " error: " + err.Message);
    }
}
