/*
 * Runs MainClass functions in process for an example. Pack builds a call buffer, Run hands it to a
 * ParserClass and invokes the MainClass method named in it, and Unpack turns the reply back into
 * .NET values; Call chains the three. A buffer starts with a four-byte total length and the
 * function name; each value follows as a two-byte type code and its data, written little-endian by
 * BinaryWriter. Strings are UTF-16 with a four-byte byte count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using MonS3DLL;

namespace MonS3DLL.Example
{
    /// <summary>A list's item count, packed as the host packs an array (type 15).</summary>
    public class Count
    {
        public readonly uint Value;
        public Count(uint value) { Value = value; }
        public override string ToString() => "array " + Value;
    }

    /// <summary>
    /// The host's part: packs a call as the host does (size, function name, typed values), runs it
    /// the way MainClass.CallFunction does, on managed buffers, and unpacks the reply.
    /// </summary>
    public static class Host
    {
        public static byte[] Pack(string function, params object[] values)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // The total length is not known yet, so a zero is written first and overwritten at the
            // end. For example, Pack("F") gives 4 + (4 + 2) = 10 bytes, and the first four bytes
            // then hold 10.
            writer.Write(0u);
            WriteStr(writer, function);
            foreach (object value in values)
            {
                switch (value)
                {
                    // True is packed as 0xFF and false as 0, which matches Unpack, where only 0xFF
                    // reads back as true.
                    case bool b: writer.Write((ushort)2); writer.Write((byte)(b ? 0xFF : 0)); break;
                    case byte b: writer.Write((ushort)3); writer.Write(b); break;
                    case ushort w: writer.Write((ushort)4); writer.Write(w); break;
                    case int i: writer.Write((ushort)5); writer.Write(i); break;
                    case uint c: writer.Write((ushort)7); writer.Write(c); break;
                    case string s: writer.Write((ushort)10); WriteStr(writer, s); break;
                    // Only year, month and day are packed under type 11; any time of day is
                    // dropped.
                    case DateTime d: writer.Write((ushort)11); writer.Write((ushort)d.Year); writer.Write((byte)d.Month); writer.Write((byte)d.Day); break;
                    case byte[] data: writer.Write((ushort)14); writer.Write((uint)data.Length); writer.Write(data); break;
                    case Count n: writer.Write((ushort)15); writer.Write(n.Value); break;
                    // A null value matches no case and also ends up here, as does any type not
                    // listed, such as long.
                    default: throw new ArgumentException("Cannot pack " + value);
                }
            }
            writer.Seek(0, SeekOrigin.Begin);
            writer.Write((uint)stream.Length);
            return stream.ToArray();
        }

        /// <summary>CallFunction's path on managed buffers: find the Func method by name, run it, reply.</summary>
        public static byte[] Run(byte[] input)
        {
            ParserClass Parser = new ParserClass();
            try
            {
                Parser.LoadBuffer(input);
                string FuncName = Parser.GetFuncName();
                // GetMethod finds only public methods and matches the name case-sensitively. If
                // the name is overloaded it throws AmbiguousMatchException, which the catch below
                // turns into an error reply.
                MethodInfo Method = typeof(MainClass).GetMethod(FuncName);
                if (Method == null)
                {
                    throw new Exception("Funkce \"" + FuncName + "\" nebyla nalezena.");
                }
                // The function gets the parser itself and writes its results into it. An exception
                // thrown inside the function reaches the catch wrapped in a
                // TargetInvocationException.
                Method.Invoke(null, new object[] { Parser });
            }
            catch (Exception ex)
            {
                // Failures while loading, looking up or running the function become an error reply
                // instead of leaving Run as exceptions.
                Parser.SetException(ex);
            }
            return Parser.GetReply();
        }

        /// <summary>The reply's values in order; throws with the message when the reply is an error.</summary>
        public static List<object> Unpack(byte[] reply)
        {
            var reader = new BinaryReader(new MemoryStream(reply));
            reader.ReadUInt32();
            // A status byte of 0xFF marks an error reply whose body is the message string; any
            // other value means typed values follow.
            if (reader.ReadByte() == 0xFF)
                throw new Exception(ReadStr(reader));
            var values = new List<object>();
            // Values are read until the buffer ends; the length prefix skipped above is not
            // checked against the real size.
            while (reader.BaseStream.Position < reply.Length)
            {
                ushort type = reader.ReadUInt16();
                switch (type)
                {
                    case 1: values.Add(null); break;
                    case 2: values.Add(reader.ReadByte() == 0xFF); break;
                    case 3: values.Add(reader.ReadByte()); break;
                    case 4: values.Add(reader.ReadUInt16()); break;
                    case 5: values.Add(reader.ReadInt32()); break;
                    case 6: values.Add(reader.ReadInt64()); break;
                    case 7: values.Add(reader.ReadUInt32()); break;
                    case 8: case 9: case 10: values.Add(ReadStr(reader)); break;
                    case 11: values.Add(ReadDate(reader)); break;
                    // Type 12 is a time only: hour, minute and second bytes, then two-byte
                    // milliseconds, set on the date 0001-01-01.
                    case 12: values.Add(new DateTime(1, 1, 1, reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadUInt16())); break;
                    // Type 13 is a date followed by a time; the time parts are added to the date
                    // as offsets.
                    case 13: { DateTime d = ReadDate(reader); values.Add(d.AddHours(reader.ReadByte()).AddMinutes(reader.ReadByte()).AddSeconds(reader.ReadByte()).AddMilliseconds(reader.ReadUInt16())); break; }
                    case 14: values.Add(reader.ReadBytes((int)reader.ReadUInt32())); break;
                    case 15: values.Add(new Count(reader.ReadUInt32())); break;
                    // An unknown code stops the read, because the size of its data cannot be
                    // known.
                    default: throw new InvalidDataException("Unknown value type " + type);
                }
            }
            return values;
        }

        public static List<object> Call(string function, params object[] values) => Unpack(Run(Pack(function, values)));

        static void WriteStr(BinaryWriter writer, string value)
        {
            // A null string is packed as empty, a zero byte count with no bytes.
            byte[] bytes = Encoding.Unicode.GetBytes(value ?? "");
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        static string ReadStr(BinaryReader reader) => Encoding.Unicode.GetString(reader.ReadBytes((int)reader.ReadUInt32()));

        static DateTime ReadDate(BinaryReader reader)
        {
            int year = reader.ReadUInt16(), month = reader.ReadByte(), day = reader.ReadByte();
            // A year below 1900 gives the default DateTime and ignores month and day. This way,
            // for example, a zeroed date 0/0/0 does not make the DateTime constructor throw.
            return year < 1900 ? new DateTime() : new DateTime(year, month, day);
        }
    }
}
