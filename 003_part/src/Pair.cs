/*
 * Holds a mutable string and int pair. The no-argument constructor sets the empty state of null
 * and -1, and the copy constructor takes both values from another pair.
 */
using System;
using java.lang;
using IKVM.Attributes;

public class Pair : java.lang.Object
{
    private string first;

    private int second;

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
        {
            159, 179, 104, 103, 103
        })]
    public Pair(string first, int second)
    {
        this.first = first;
        this.second = second;
    }

    public virtual void setSecond(int second)
    {
        this.second = second;
    }

    public virtual void setFirst(string first)
    {
        this.first = first;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
                    {
                        159, 174, 104, 103, 103
                    })]
    public Pair()
        : base()
    {
        // An empty pair holds null and -1, which differs from any pair built with a non-negative
        // second value.
        this.first = null;
        this.second = -1;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
            {
                159, 185, 104, 108, 108
            })]
    public Pair(Pair p)
        : base()
    {
        // Both fields are copied at construction, so later setter calls on either pair do not
        // affect the other; p must not be null.
        this.first = p.first;
        this.second = p.second;
    }

    public virtual string getFirst()
    {
        return this.first;
    }

    public virtual int getSecond()
    {
        return this.second;
    }
}
