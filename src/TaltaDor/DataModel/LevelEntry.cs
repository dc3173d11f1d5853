/*
 * Pairs an int Level with an int XpMax and round-trips them through a Thrift protocol as required
 * I32 fields 1 and 2. For Level 3 and XpMax 500, ToString prints "LevelEntry(Level: 3,XpMax:
 * 500)".
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class LevelEntry : TAbstractBase, TBase
  {
    public int Level { get; set; }

    public int XpMax { get; set; }

    public LevelEntry() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_level = false;
      bool isset_xpMax = false;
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
            // A field with ID 1 of any type other than I32 is skipped, which leaves isset_level
            // false, so the read fails.
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
              isset_level = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              XpMax = iprot.ReadI32();
              isset_xpMax = true;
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
      // Both values are required. A missing one raises INVALID_DATA, even though the other
      // property may already have been assigned from the stream.
      if (!isset_level)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_xpMax)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both ints are always written, including zero values, in the order Level then XpMax.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LevelEntry");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "level";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "xpMax";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(XpMax);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LevelEntry(");
      __sb.Append("Level: ");
      __sb.Append(Level);
      __sb.Append(",XpMax: ");
      __sb.Append(XpMax);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
