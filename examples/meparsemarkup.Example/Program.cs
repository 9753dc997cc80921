/*
 * Prints what helpers reports for one file: whether it is MARC, whether it is delimited, and its
 * column count.
 */
using System;
using meparsemarkup;

// Usage: meparsemarkup.Example <file>
class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("MARC: " + helpers.IsMARC(args[0]));
        Console.WriteLine("Delimited: " + helpers.IsDelimited(args[0], out int columns) + ", columns: " + columns);
    }
}
