/*
 * Contract for character sets: code size, name, lookup and combining test.
 */
namespace meCharacterSet
{
    internal interface _ICharSet
    {
        byte CharSize { get; }
        bool Combining(ref string c);
        string Lookup(ref string c);
        string Name { get; }
    }
}
