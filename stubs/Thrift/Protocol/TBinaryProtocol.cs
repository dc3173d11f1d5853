// Stand-in for the Thrift runtime's binary protocol: big-endian numbers, strings as a length and UTF-8,
// fields as a type byte and a 16-bit id, a Stop byte closing each struct.
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
	public class TBinaryProtocol : TProtocol
	{
		readonly byte[] buffer = new byte[8];

		public TBinaryProtocol(TTransport trans) : base(trans) { }

		public override void WriteStructBegin(TStruct struc) { }
		public override void WriteStructEnd() { }
		public override void WriteFieldBegin(TField field) { WriteByte((sbyte)field.Type); WriteI16(field.ID); }
		public override void WriteFieldEnd() { }
		public override void WriteFieldStop() { WriteByte((sbyte)TType.Stop); }
		public override void WriteMapBegin(TMap map) { WriteByte((sbyte)map.KeyType); WriteByte((sbyte)map.ValueType); WriteI32(map.Count); }
		public override void WriteMapEnd() { }
		public override void WriteListBegin(TList list) { WriteByte((sbyte)list.ElementType); WriteI32(list.Count); }
		public override void WriteListEnd() { }
		public override void WriteBool(bool b) { WriteByte(b ? (sbyte)1 : (sbyte)0); }
		public override void WriteByte(sbyte b) { WriteBigEndian(b, 1); }
		public override void WriteI16(short i16) { WriteBigEndian(i16, 2); }
		public override void WriteI32(int i32) { WriteBigEndian(i32, 4); }
		public override void WriteI64(long i64) { WriteBigEndian(i64, 8); }
		public override void WriteDouble(double d) { WriteI64(BitConverter.DoubleToInt64Bits(d)); }

		public override void WriteString(string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			WriteI32(bytes.Length);
			Transport.Write(bytes, 0, bytes.Length);
		}

		public override TStruct ReadStructBegin() { return new TStruct(); }
		public override void ReadStructEnd() { }

		public override TField ReadFieldBegin()
		{
			TType type = (TType)ReadByte();
			return new TField(null, type, type == TType.Stop ? (short)0 : ReadI16());
		}

		public override void ReadFieldEnd() { }
		public override TMap ReadMapBegin() { return new TMap((TType)ReadByte(), (TType)ReadByte(), ReadSize()); }
		public override void ReadMapEnd() { }
		public override TList ReadListBegin() { return new TList((TType)ReadByte(), ReadSize()); }
		public override void ReadListEnd() { }
		public override bool ReadBool() { return ReadByte() != 0; }
		public override sbyte ReadByte() { return (sbyte)ReadBigEndian(1); }
		public override short ReadI16() { return (short)ReadBigEndian(2); }
		public override int ReadI32() { return (int)ReadBigEndian(4); }
		public override long ReadI64() { return ReadBigEndian(8); }
		public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadI64()); }

		public override string ReadString()
		{
			byte[] bytes = new byte[ReadSize()];
			Transport.ReadAll(bytes, 0, bytes.Length);
			return Encoding.UTF8.GetString(bytes);
		}

		int ReadSize()
		{
			int size = ReadI32();
			if (size < 0)
				throw new TProtocolException(TProtocolException.NEGATIVE_SIZE);
			return size;
		}

		void WriteBigEndian(long value, int size)
		{
			for (int i = size - 1; i >= 0; i--, value >>= 8)
				buffer[i] = (byte)value;
			Transport.Write(buffer, 0, size);
		}

		long ReadBigEndian(int size)
		{
			Transport.ReadAll(buffer, 0, size);
			long value = (sbyte)buffer[0];
			for (int i = 1; i < size; i++)
				value = (value << 8) | buffer[i];
			return value;
		}
	}
}
