using System;

// Usage: XQueryFromScript.Example <rules folder> <script.xml> <output folder>
class Program
{
    static void Main(string[] args)
    {
        XQueryFromScript.XQueryFromScript.FormXQuery(args[0], args[1], args[2]);
        Console.WriteLine("Written to " + args[2]);
    }
}
