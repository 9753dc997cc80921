// Stand-in for the IKVM runtime (IKVM.Attributes, IKVM.Runtime) that the Java-converted code of 003 and 008 was
// compiled against, which no registry here serves. Only the members those parts use.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort { Public = 0x0001, Super = 0x0020 }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ModifiersAttribute : Attribute { public ModifiersAttribute(Modifiers modifiers) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(ushort line) { }
        public LineNumberTableAttribute(byte[] table) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute { public ThrowsAttribute(params string[] classes) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ImplementsAttribute : Attribute { public ImplementsAttribute(string[] interfaces) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromJavaAttribute : Attribute { }
}

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags { None, NoRemapping }

        /// <summary>
        /// Gives the exception as the Java type a catch block names, or null when it is not one, so the caller
        /// rethrows. Without NoRemapping, the .NET faults that Java code sees as runtime exceptions are mapped.
        /// </summary>
        public static T MapException<T>(Exception exception, MapFlags flags) where T : Exception
        {
            if (exception is T same)
                return same;
            if (flags == MapFlags.NoRemapping)
                return null;
            if (exception is NullReferenceException || exception is InvalidCastException
                || exception is IndexOutOfRangeException || exception is ArgumentOutOfRangeException)
                return new java.lang.RuntimeException(exception) as T;
            return null;
        }
    }
}
