// Stand-in for the Thrift runtime's TProtocolUtil: passes over a value of a type the reader does not know.
namespace Thrift.Protocol
{
	public static class TProtocolUtil
	{
		public static void Skip(TProtocol prot, TType type)
		{
			switch (type)
			{
				case TType.Bool: prot.ReadBool(); break;
				case TType.Byte: prot.ReadByte(); break;
				case TType.I16: prot.ReadI16(); break;
				case TType.I32: prot.ReadI32(); break;
				case TType.I64: prot.ReadI64(); break;
				case TType.Double: prot.ReadDouble(); break;
				case TType.String: prot.ReadString(); break;
				case TType.Struct:
					prot.ReadStructBegin();
					for (TField field = prot.ReadFieldBegin(); field.Type != TType.Stop; field = prot.ReadFieldBegin())
					{
						Skip(prot, field.Type);
						prot.ReadFieldEnd();
					}
					prot.ReadStructEnd();
					break;
				case TType.Map:
					TMap map = prot.ReadMapBegin();
					for (int i = 0; i < map.Count; i++)
					{
						Skip(prot, map.KeyType);
						Skip(prot, map.ValueType);
					}
					prot.ReadMapEnd();
					break;
				case TType.Set: // a set is laid out as a list
				case TType.List:
					TList list = prot.ReadListBegin();
					for (int i = 0; i < list.Count; i++)
						Skip(prot, list.ElementType);
					prot.ReadListEnd();
					break;
				default:
					throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}
	}
}
