/*
 * Holds one required 64-bit value, EndAt, and exchanges it over a Thrift protocol as field 1 of
 * type I64. Read throws if that field never arrives, and Write always emits it. ToString prints
 * the number, for example "Gacha(EndAt: 42)" when EndAt is 42.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class Gacha : TAbstractBase, TBase
  {
    public long EndAt { get; set; }

    public Gacha() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_endAt = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with ID 1 but any other wire type is skipped, which leaves isset_endAt
            // false, so the read fails.
            if (field.Type == TType.I64) {
              EndAt = iprot.ReadI64();
              isset_endAt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The presence check runs only after ReadStructEnd, so the struct is fully consumed before a
      // missing EndAt raises INVALID_DATA.
      if (!isset_endAt)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// There is no optional-field logic here: EndAt is a value type and is always written, even
    /// when it holds its default of 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Gacha");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "endAt";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(EndAt);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Gacha(");
      __sb.Append("EndAt: ");
      __sb.Append(EndAt);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
