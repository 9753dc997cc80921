/*
 * Sets ObjState and path fields on a ledger request and a ledger file, prints the properties read
 * back from them and one document type name, then, given a path, prints that file's DocumentHash.
 */
using System;
using Weltador.Ledger.TypeLibrary;

// Usage: Weltador.Ledger.TypeLibrary.Example [file to hash]
class Program
{
    static void Main(string[] args)
    {
        var request = new TredLedgerRequest { ObjState = "VouchersFixed" };
        Console.WriteLine(request.State + " / " + request.CurrentStatus);
        var file = new TredLedgerFile { FolderPath = "2024", FileName = "ledger", ObjState = "Authenticated" };
        Console.WriteLine(file.State + ": " + file.FileNameLocal + " from " + file.DownloadPath);
        Console.WriteLine(TredMatching.GetDocTypeName("invoice"));
        // BitConverter prints the hash as hyphenated hex, and a null hash prints an empty line.
        if (args.Length > 0)
            Console.WriteLine(BitConverter.ToString(new TredArchiveDocument { DocumentLocalPath = args[0] }.DocumentHash ?? new byte[0]));
    }
}
