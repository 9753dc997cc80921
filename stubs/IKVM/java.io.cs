// Stand-in for the java.io, java.net and java.util classes of the IKVM class library that 003 calls, which no
// registry here serves. Only the members 003 uses, doing the work on System.IO and System.Collections.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>A path name with Java's value equality, so it can key a HashMap.</summary>
    public class File : java.lang.Object
    {
        readonly string path;

        public File(string pathname)
        {
            if (pathname == null) throw new System.NullReferenceException("pathname");
            // Only trailing slashes are trimmed, so "a//b" stays as written; Java's File also
            // collapses repeated separators, so its Equals matches paths that this one tells
            // apart.
            path = pathname.Length > 1 ? pathname.TrimEnd('/') : pathname;
        }

        /// <summary>
        /// A null parent throws here, where Java's File(File, String) treats a null parent as if
        /// only the child were given.
        /// </summary>
        public File(File parent, string child) : this(parent.path + "/" + child) { }

        /// <summary>A file: URI, its escapes decoded, as Java's File(URI).</summary>
        public File(java.net.URI uri) : this(new System.Uri(uri.ToString()).LocalPath) { }

        public bool exists() => System.IO.File.Exists(path) || Directory.Exists(path);
        public bool isDirectory() => Directory.Exists(path);
        /// <summary>
        /// Only a leading slash counts, so a drive-letter path is relative here, unlike Java on
        /// Windows.
        /// </summary>
        public bool isAbsolute() => path.StartsWith("/");
        public string getName() => Path.GetFileName(path);
        public string getParent() { string parent = Path.GetDirectoryName(path); return string.IsNullOrEmpty(parent) ? null : parent; }
        public string getAbsolutePath() => isAbsolute() ? path : Path.Combine(System.Environment.CurrentDirectory, path);
        public File getAbsoluteFile() => new File(getAbsolutePath());
        /// <summary>
        /// Symbolic links are not resolved, unlike Java's getCanonicalPath; only . and .. segments
        /// are removed.
        /// </summary>
        public string getCanonicalPath() => Path.GetFullPath(getAbsolutePath());
        public File[] listFiles() => isDirectory() ? System.Array.ConvertAll(Directory.GetFileSystemEntries(path), p => new File(p)) : null;
        public java.net.URI toURI() => new java.net.URI(new System.Uri(getAbsolutePath()).AbsoluteUri);

        public bool mkdir()
        {
            // Directory.CreateDirectory also makes missing parents, so this acts like Java's
            // mkdirs; Java's mkdir returns false when the parent is missing.
            if (exists()) return false;
            try { Directory.CreateDirectory(path); return true; } catch (System.IO.IOException) { return false; }
        }

        public bool createNewFile()
        {
            if (exists()) return false;
            try { using (new FileStream(path, FileMode.CreateNew)) { } return true; }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException) { throw new IOException(e.Message); }
        }

        public override bool Equals(object other) => other is File file && file.path == path;
        public override int GetHashCode() => path.GetHashCode();
        public override string ToString() => path;
    }

    public abstract class InputStream : java.lang.Object
    {
        internal abstract Stream Source { get; }
        public void close() => Source.Dispose();
    }

    public class FileInputStream : InputStream
    {
        readonly Stream stream;

        public FileInputStream(File file)
        {
            if (!System.IO.File.Exists(file.getAbsolutePath()))
                throw new FileNotFoundException(file + " (No such file or directory)");
            stream = System.IO.File.OpenRead(file.getAbsolutePath());
        }

        internal override Stream Source => stream;
    }

    public class BufferedInputStream : InputStream
    {
        readonly InputStream inner;
        public BufferedInputStream(InputStream inner) { this.inner = inner; }
        internal override Stream Source => inner.Source;
    }

    public abstract class Writer : java.lang.Object
    {
        internal abstract TextWriter Target { get; }
        public void write(string s) => Target.Write(s);
        public void close() => Target.Dispose();
    }

    public class StringWriter : Writer
    {
        readonly System.IO.StringWriter text = new System.IO.StringWriter();
        internal override TextWriter Target => text;
        public string toString() => text.ToString();
    }

    public class PrintWriter : Writer
    {
        readonly Writer inner;
        public PrintWriter(Writer inner) { this.inner = inner; }
        internal override TextWriter Target => inner.Target;
    }

    public class FileWriter : Writer
    {
        readonly StreamWriter writer;
        public FileWriter(File file, bool append) { writer = new StreamWriter(file.getAbsolutePath(), append); }
        internal override TextWriter Target => writer;
    }

    public class BufferedWriter : Writer
    {
        readonly Writer inner;
        public BufferedWriter(Writer inner) { this.inner = inner; }
        internal override TextWriter Target => inner.Target;
    }
}

namespace java.net
{
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }

    public class URI : java.lang.Object
    {
        readonly string uri;
        public URI(string uri) { this.uri = uri; }
        public URL toURL() => new URL(uri);
        public override string ToString() => uri;
    }

    public class URL : java.lang.Object
    {
        readonly string url;
        internal URL(string url) { this.url = url; }
        public string toExternalForm() => url;
    }

    public static class URLConnection
    {
        /// <summary>Reads the first bytes and puts the stream back; only an XML declaration is told apart.</summary>
        public static string guessContentTypeFromStream(java.io.InputStream input)
        {
            var head = new byte[16];
            // Java returns null for a stream without mark support, such as a bare FileInputStream;
            // here any stream is read and its position set back, which needs a seekable Source.
            long start = input.Source.Position;
            int count = input.Source.Read(head, 0, head.Length);
            input.Source.Position = start;
            string text = System.Text.Encoding.UTF8.GetString(head, 0, count).TrimStart('\uFEFF');
            if (text.StartsWith("<?xml") || System.Text.Encoding.Unicode.GetString(head, 0, count & ~1).TrimStart('\uFEFF').StartsWith("<?xml")
                || System.Text.Encoding.BigEndianUnicode.GetString(head, 0, count & ~1).TrimStart('\uFEFF').StartsWith("<?xml"))
                return "application/xml";
            return null;
        }
    }
}

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();
        object next();
    }

    public interface Set
    {
        Iterator iterator();
    }

    /// <summary>Enumerable, as IKVM makes Java's collections, so a .NET caller can use foreach.</summary>
    public interface List : IEnumerable
    {
        bool add(object element);
    }

    public interface Queue
    {
        bool add(object element);
        object poll();
        bool isEmpty();
    }

    public interface Map
    {
        object put(object key, object value);
        object @get(object key);
        bool isEmpty();
        Set entrySet();

        public interface Entry
        {
            object getKey();
            object getValue();
        }
    }

    class ListIterator : Iterator
    {
        readonly IEnumerator items;
        bool more;
        public ListIterator(IEnumerable items) { this.items = items.GetEnumerator(); more = this.items.MoveNext(); }
        public bool hasNext() => more;
        public object next() { object current = items.Current; more = items.MoveNext(); return current; }
    }

    public class LinkedList : java.lang.Object, List, Queue
    {
        readonly LinkedList<object> items = new LinkedList<object>();
        public bool add(object element) { items.AddLast(element); return true; }
        public bool isEmpty() => items.Count == 0;

        public object poll()
        {
            if (items.Count == 0) return null;
            object first = items.First.Value;
            items.RemoveFirst();
            return first;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class HashMap : java.lang.Object, Map
    {
        class MapEntry : Map.Entry
        {
            public object Key, Value;
            public object getKey() => Key;
            public object getValue() => Value;
        }

        class EntrySet : Set
        {
            public IEnumerable Entries;
            public Iterator iterator() => new ListIterator(Entries);
        }

        /// <summary>Java's HashMap takes a null key; it is kept under this one.</summary>
        static readonly object NullKey = new object();
        readonly Dictionary<object, object> items = new Dictionary<object, object>();

        public object put(object key, object value)
        {
            items.TryGetValue(key ?? NullKey, out object old);
            items[key ?? NullKey] = value;
            return old;
        }

        public object @get(object key) => items.TryGetValue(key ?? NullKey, out object value) ? value : null;
        public bool isEmpty() => items.Count == 0;

        public Set entrySet()
        {
            // The entries are copied, so the set is a snapshot, where Java's entrySet is a live
            // view of the map.
            var entries = new List<MapEntry>();
            foreach (var pair in items) entries.Add(new MapEntry { Key = pair.Key == NullKey ? null : pair.Key, Value = pair.Value });
            return new EntrySet { Entries = entries };
        }
    }

    public class Stack : java.lang.Object
    {
        readonly Stack<object> items = new Stack<object>();
        public void clear() => items.Clear();
    }
}
