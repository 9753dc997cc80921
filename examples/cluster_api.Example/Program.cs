/*
 * Hands the .mrk file to DoSQLite with the "all" option on the database given, then runs
 * DoSQLiteQuery with the remaining tags, printing each row or LastError when it returns null.
 */
using System;

// Usage: cluster_api.Example <file.mrk> <database file> <tag> [tag...]
class Program
{
    static void Main(string[] args)
    {
        var db = new cluster_api.clsqlite { global_connection_string = args[1] };
        db.DoSQLite(args[0], new[] { "all" });
        string[] rows = db.DoSQLiteQuery(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 2)));
        if (rows == null) Console.WriteLine("Error: " + db.LastError);
        else foreach (string row in rows) Console.WriteLine(row);
    }
}
