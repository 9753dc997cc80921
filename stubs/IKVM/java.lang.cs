// Stand-in for the java.lang and java.security classes of the IKVM class library that 003 and 008
// call, which no registry here serves. Only the members those parts use; the work is done by the .NET library.
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace java.lang
{
    [global::System.Serializable]
    public class Object
    {
        public Object() { }
        protected Object(SerializationInfo info, StreamingContext context) { }
    }

    public class Throwable : global::System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { }

        public static void instancehelper_printStackTrace(global::System.Exception e)
        {
            global::System.Console.Error.WriteLine(instancehelper_toString(e) + global::System.Environment.NewLine + e.StackTrace);
        }

        public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintWriter writer)
        {
            writer.Target.WriteLine(instancehelper_toString(e));
            writer.Target.WriteLine(e.StackTrace);
            writer.Target.Flush();
        }

        /// <summary>Java's form: the class name, then ": " and the message when there is one.</summary>
        public static string instancehelper_toString(global::System.Exception e)
        {
            // A Throwable built with no message still has .NET's default Message text, which is
            // printed where Java prints the class name alone; an empty message gives the name
            // alone, where Java adds ": ".
            return string.IsNullOrEmpty(e.Message) ? e.GetType().FullName : e.GetType().FullName + ": " + e.Message;
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
    }

    /// <summary>A .NET fault (null reference, bad cast, index out of range) as Java code catches it.</summary>
    public class RuntimeException : Exception
    {
        /// <summary>
        /// The message uses the cause's short type name, where Java's RuntimeException(Throwable)
        /// takes the cause's toString with its full name.
        /// </summary>
        public RuntimeException(global::System.Exception cause) : base(cause.GetType().Name + ": " + cause.Message, cause) { }
    }

    public class Error : Throwable { }

    public class AbstractMethodError : Error { }

    public static class System
    {
        public static string getenv(string name) => global::System.Environment.GetEnvironmentVariable(name);

        public static string getProperty(string key) => key == "user.dir" ? global::System.Environment.CurrentDirectory : null;
    }

    public static class String
    {
        public static string valueOf(object value) => value == null ? "null" : value.ToString();
        public static bool instancehelper_isEmpty(string s) => s.Length == 0;
        public static int instancehelper_length(string s) => s.Length;
        public static bool instancehelper_equals(string s, object other) => s.Equals(other);
        public static bool instancehelper_startsWith(string s, string prefix) => s.StartsWith(prefix, global::System.StringComparison.Ordinal);
        public static bool instancehelper_endsWith(string s, string suffix) => s.EndsWith(suffix, global::System.StringComparison.Ordinal);
        public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();
        /// <summary>Java trims every character up to and including the space.</summary>
        public static string instancehelper_trim(string s) => s.Trim(Enumerable.Range(0, 33).Select(c => (char)c).ToArray());
        public static char instancehelper_charAt(string s, int index) => s[index];
        public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);
        /// <summary>
        /// Pattern and replacement follow .NET syntax: a literal $ is written $$ here, where Java
        /// escapes it with a backslash.
        /// </summary>
        public static string instancehelper_replaceAll(string s, string regex, string replacement) => Regex.Replace(s, regex, replacement);
        public static bool instancehelper_matches(string s, string regex) => Regex.IsMatch(s, "^(?:" + regex + ")$");

        /// <summary>Java's split drops the empty strings at the end.</summary>
        public static string[] instancehelper_split(string s, string regex)
        {
            var parts = Regex.Split(s, regex).ToList();
            // Regex.Split also returns the text of capturing groups, which Java's split leaves
            // out.
            while (parts.Count > 1 && parts[parts.Count - 1].Length == 0)
                parts.RemoveAt(parts.Count - 1);
            return parts.ToArray();
        }
    }

    public sealed class StringBuilder
    {
        readonly global::System.Text.StringBuilder text;
        public StringBuilder() { text = new global::System.Text.StringBuilder(); }
        public StringBuilder(string s) { text = new global::System.Text.StringBuilder(s); }
        public StringBuilder append(string s) { text.Append(s ?? "null"); return this; }
        public void setLength(int length) { text.Length = length; }
        public string toString() => text.ToString();
        public override string ToString() => text.ToString();
    }

    public sealed class Boolean
    {
        readonly bool value;
        Boolean(bool value) { this.value = value; }
        public static Boolean valueOf(bool value) => new Boolean(value);
        public bool booleanValue() => value;
    }
}

namespace java.security
{
    public interface PrivilegedAction
    {
        object run();
    }
}
