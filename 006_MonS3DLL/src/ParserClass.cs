/*
 * Reads and writes the flat binary buffers exchanged with native code through raw 32-bit
 * addresses. An input buffer holds a 4-byte total size, then an untagged function-name string,
 * then values, each prefixed by a 2-byte type tag. Every Get skips that tag unchecked and reads
 * its payload at the cursor, so Get calls must follow the written order and types exactly. Output
 * starts with 5 reserved bytes; each Add then writes a ValType tag and its payload. GetReply
 * patches the total size into the first 4 bytes. Strings are UTF-16LE with a 4-byte byte count,
 * and decimals travel as invariant-culture text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MonS3DLL
{
	public class ParserClass
	{

		/// <summary>
		/// One culture for both parsing and formatting decimals, with '.' as decimal point and no
		/// group separator, so both directions agree regardless of machine locale.
		/// </summary>
		private		CultureInfo	cInfo;
		
		private     byte[]	inputBuffer;
		private		uint	inputBufferSize;
		/// <summary>
		/// Read cursor into inputBuffer; it starts at 4, past the size header, and only moves
		/// forward through Skip.
		/// </summary>
		private		uint	inputPos;

        /// <summary>
        /// Reply being built; its first 5 bytes are a header area that GetReply and SetException
        /// rewrite.
        /// </summary>
        private     MemoryStream outputStream = new MemoryStream(1024);

        /// <summary>
        /// Tag values written as 2-byte words before each output payload; readers skip such tags
        /// without comparing them to these values.
        /// </summary>
        private enum ValType
        {
            Empty = 1, Bool = 2, Byte = 3, Word = 4, Int = 5, Int64 = 6, Cardinal = 7,
            Ext = 8, Curr = 9, Str = 10, Date = 11, Time = 12, DateTime = 13, Data = 14, Array = 15
        }

        public ParserClass ()
		{
			this.cInfo = new CultureInfo (CultureInfo.InvariantCulture.Name);
			this.cInfo.NumberFormat.CurrencyDecimalDigits=4;
			this.cInfo.NumberFormat.CurrencyDecimalSeparator=".";
			this.cInfo.NumberFormat.CurrencyGroupSeparator="";
			this.cInfo.NumberFormat.CurrencySymbol="";
			this.cInfo.NumberFormat.NumberDecimalDigits=4;
			this.cInfo.NumberFormat.NumberDecimalSeparator=".";
			this.cInfo.NumberFormat.NumberGroupSeparator="";

            // Reserves 4 bytes for the size that GetReply fills in, plus a fifth byte that is 0
            // here and 0xFF after SetException.
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
		}

		/// <summary>
		/// Treats the 32-bit value as a native address, reads the first 4 bytes there as the total
		/// length, then copies that many bytes, header included, into managed memory.
		/// </summary>
		public void LoadBuffer (UInt32 input)
		{
			byte[] ss = new byte [4];
			Marshal.Copy(new IntPtr((int)input),ss,0,4);
			byte[] data = new byte[BitConverter.ToUInt32(ss,0)];
			Marshal.Copy(new IntPtr((int)input),data,0,data.Length);
			LoadBuffer(data);
		}

		/// <summary>Loads a call buffer (its size first) held in managed memory.</summary>
		public void LoadBuffer (byte[] input)
		{
			inputBufferSize = BitConverter.ToUInt32(input,0);
			inputBuffer = input;
			// Reading starts right after the 4-byte size header.
			inputPos = 4;
		}

		/// <summary>
		/// Reads the untagged string that follows the size header; call it first, before any Get.
		/// </summary>
		public string GetFuncName()
		{
			return this._ReadStr ();	
		}

		/// <summary>
		/// Returns the old cursor and advances it, so readers use the return value as their offset;
		/// e.g. at inputPos 10, Skip(4) returns 10 and leaves 14.
		/// </summary>
		private int	Skip (uint size)
		{
			uint	pos = inputPos;			
			inputPos += size;
			return (int)pos;
		}			

		public bool	GetBool ()
		{
			// Every Get discards the 2-byte tag without checking it, so a value written as another
			// type is reinterpreted as the requested one.
			Skip(2);
			return this._ReadBool();
		}
			
		public byte GetByte ()
		{
			Skip(2);
			return this._ReadByte();
		}

		public UInt16 GetWord ()
		{
			Skip(2);
			return this._ReadWord();
		}

		public Int32 GetInt ()
		{
			Skip(2);
			return this._ReadInt();
		}
			
		public Int64 GetInt64 ()
		{
			Skip(2);
			return this._ReadInt64();
		}

		public UInt32 GetCardinal ()
		{
			Skip(2);
			return this._ReadCardinal();
		}

		public decimal GetDecimal ()
		{
			Skip(2);		
			return this._ReadDecimal();
		}

		public string GetStr ()
		{
			Skip(2);
			return this._ReadStr();
		}

		public DateTime	GetDate ()
		{
			Skip(2);
			return this._ReadDate();
		}

		public DateTime GetTime ()
		{
			Skip(2);
			return this._ReadTime();
		}

		public DateTime GetDateTime ()
		{
			Skip(2);
			return this._ReadDateTime();
		}

		public byte[] GetData ()
		{
			Skip(2);
			return this._ReadData();
		}

		public UInt32 GetArray()
		{
			Skip (2);
			return this._ReadArray();
			
		}

		private bool _ReadBool ()
		{ 
			// Only 0xFF is true; 1 or any other nonzero byte reads as false, matching _WriteBool.
			return this._ReadByte() == 0xFF;
		}

		private byte _ReadByte ()
		{
			return inputBuffer[this.Skip(1)];
		}

		private UInt16	_ReadWord ()
		{
			return BitConverter.ToUInt16(inputBuffer,this.Skip(2));
		}

		private Int32 _ReadInt ()
		{
			return BitConverter.ToInt32(inputBuffer,this.Skip(4));
		}
			
		private Int64 _ReadInt64 ()
		{
			return BitConverter.ToInt64(inputBuffer,this.Skip(8));
		}

		private UInt32 _ReadCardinal ()
		{
			return BitConverter.ToUInt32(inputBuffer,this.Skip(4));
		}

		private decimal _ReadDecimal ()
		{
			string str = this._ReadStr();
			// Expects '.' as the decimal point, e.g. "12.5"; text that does not parse throws
			// FormatException.
			return decimal.Parse(str,this.cInfo);
			
		}

		private string _ReadStr ()
		{
			// The size is a byte count of UTF-16LE data, e.g. "AB" is stored as 4 followed by 4
			// bytes; size 0 returns "" without moving further.
			uint size = this._ReadCardinal ();
			
			if (size == 0) 
                return  "";

			return Encoding.Unicode.GetString(inputBuffer,this.Skip(size),(int)size);
		}

		private DateTime _ReadDate ()
		{
			int year = this._ReadWord();
			int month = this._ReadByte();
			int day = this._ReadByte();

			// Years before 1900 return DateTime's default (1 Jan of year 1) without building a
			// date, so a zeroed date with month 0 and day 0 decodes instead of throwing.
			if (year < 1900) 
                return new DateTime ();

			return new DateTime(year,month,day);
				
		}

		private DateTime _ReadTime ()
		{
			int hour = this._ReadByte();
			int min = this._ReadByte();
			int sec = this._ReadByte();
			int msec = this._ReadWord();

			// The date part is fixed at 1 Jan of year 1; only the time of day is meaningful.
			return new DateTime (1, 1, 1, hour, min, sec, msec);
		}

		private DateTime _ReadDateTime ()
		{
			ushort year = this._ReadWord();
			int month = this._ReadByte();
			int day = this._ReadByte();
			int hour = this._ReadByte();
			int min = this._ReadByte();
			int sec = this._ReadByte();
			int msec = this._ReadWord();

			// Unlike _ReadDate there is no year check, so zero month or day fields throw
			// ArgumentOutOfRangeException.
			return new DateTime(year, month, day, hour, min, sec, msec);
		}

		private byte[] _ReadData ()
		{
			uint size = this._ReadCardinal();
			// An empty payload returns a new empty array, and the cursor moves only past the
			// count.
			if (size == 0) 
                return new byte[0];
			
			byte [] data = new byte[size];
			Buffer.BlockCopy(inputBuffer,this.Skip(size),data,0,(int)size);
			
			return data;
		}

		private UInt32 _ReadArray()
		{
			return this._ReadCardinal ();
		}

        public void AddEmpty ()
        {
            // Empty consists of the tag alone, with no payload.
            this._WriteWord((ushort)ValType.Empty);
        }

        public void AddBool (bool val)
        {
            this._WriteWord((ushort)ValType.Bool);
            this._WriteBool(val);
        }

        public void AddByte(byte val)
        {
            this._WriteWord((ushort)ValType.Byte);
            this._WriteByte(val);
        }

        public void AddWord(ushort val)
        {
            this._WriteWord((ushort)ValType.Word);
            this._WriteWord(val);
        }

        public void AddInt(Int32 val)
        {
            this._WriteWord((ushort)ValType.Int);
            this._WriteInt(val);
        }

        public void AddInt64(Int64 val)
        {
            this._WriteWord((ushort)ValType.Int64);
            this._WriteInt64(val);
        }

        public void AddCardinal(UInt32 val)
        {
            this._WriteWord((ushort)ValType.Cardinal);
            this._WriteCardinal(val);
        }

        /// <summary>
        /// Ext and Curr differ only in their tag; both carry the decimal as a string.
        /// </summary>
        public void AddExt(decimal val)
        {
            this._WriteWord((ushort)ValType.Ext);
            this._WriteDecimal(val);
        }

        public void AddCurr(decimal val)
        {
            this._WriteWord((ushort)ValType.Curr);
            this._WriteDecimal(val);
        }

        public void AddStr(String val)
        {
            this._WriteWord((ushort)ValType.Str);
            this._WriteStr(val);
        }

        public void AddDate(DateTime val)
        {
            this._WriteWord((ushort)ValType.Date);
            this._WriteDate(val);
        }

        public void AddTime(DateTime val)
        {
            this._WriteWord((ushort)ValType.Time);
            this._WriteTime(val);
        }

        public void AddDateTime(DateTime val)
        {
            this._WriteWord((ushort)ValType.DateTime);
            this._WriteDateTime(val);
        }

        public void AddData(byte[] val)
        {
            this._WriteWord((ushort)ValType.Data);
            this._WriteData(val);
        }


        /// <summary>
        /// Writes only the count; the caller must then Add that many elements.
        /// </summary>
        public void AddArray(UInt32 count)
        {
            this._WriteWord((ushort)ValType.Array);
            this._WriteArray(count);
        }

        private void _WriteBool(bool val)
        {
            if (val)
                _WriteByte(0xFF);
            else
                _WriteByte(0);
        }

        private void _WriteByte(byte val)
        {
            outputStream.WriteByte(val);
        }

        private void _WriteWord(UInt16 val)
        {
            outputStream.Write(BitConverter.GetBytes(val), 0, 2);
        }

        private void _WriteInt(Int32 val)
        {
            outputStream.Write(BitConverter.GetBytes(val), 0, 4);
        }

        private void _WriteInt64(Int64 val)
        {
            outputStream.Write(BitConverter.GetBytes(val), 0, 8);
        }

        private void _WriteCardinal(UInt32 val)
        {
            outputStream.Write(BitConverter.GetBytes(val), 0, 4);
        }

        private void _WriteDecimal(decimal val)
        {
            // Decimal keeps its scale, so 12.50m is sent as "12.50".
            _WriteStr(val.ToString(this.cInfo));
        }

        private void _WriteStr(String str)
        {
            // Null and empty both become size 0, so the reader gets "" for either.
            if (string.IsNullOrEmpty(str))
            {
                _WriteCardinal(0);
                return;
            }
            byte[] data = Encoding.Unicode.GetBytes(str);
            _WriteCardinal((uint)data.Length);
            outputStream.Write(data, 0, data.Length);
        }

        private void _WriteDate(DateTime val)
        {
            _WriteWord((ushort)val.Year);
            _WriteByte((byte)val.Month);
            _WriteByte((byte)val.Day);
        }

        private void _WriteTime(DateTime val)
        {
            _WriteByte((byte)val.Hour);
            _WriteByte((byte)val.Minute);
            _WriteByte((byte)val.Second);
            _WriteWord((ushort)val.Millisecond);
        }

        private void _WriteDateTime(DateTime val)
        {
            this._WriteDate(val);
            this._WriteTime(val);
        }

        private void _WriteData(byte[] val)
        {
            _WriteCardinal((uint)val.Length);
            outputStream.Write(val, 0, val.Length);
        }

        private void _WriteArray(UInt32 count)
        {
            _WriteCardinal(count);
        }

        public void SetException (Exception E)
        {
            // Discards everything added so far and rebuilds the header area with 0xFF in the fifth
            // byte, followed by the message as an untagged string.
            outputStream.SetLength(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0);
            outputStream.WriteByte(0xFF);
            _WriteStr(E.Message);
        }

        /// <summary>The reply's bytes, its size first.</summary>
        public byte[] GetReply()
        {
            // The size counts the whole reply, size field included; e.g. a fresh parser with one
            // AddInt gives 5 + 2 + 4 = 11. The write leaves the position at 4, so an Add after
            // this call would overwrite the body; call this last.
            UInt32 bufferSize = (UInt32)outputStream.Length;
            outputStream.Seek(0, SeekOrigin.Begin);
            outputStream.Write(BitConverter.GetBytes(bufferSize), 0, 4);
            return outputStream.ToArray();
        }

        public UInt32 GetBuffer()
        {
            byte[] reply = GetReply();
            // Copies the reply into memory from AllocHGlobal and returns its address as 32 bits;
            // this class never frees it, so the receiver of the address owns it.
            IntPtr buffer = Marshal.AllocHGlobal(reply.Length);
            Marshal.Copy(reply, 0, buffer, reply.Length);
            return (UInt32)(buffer.ToInt32());
        }
    }
}
