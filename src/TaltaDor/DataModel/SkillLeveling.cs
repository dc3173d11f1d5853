/*
 * Holds one row of skill-leveling values: a level, a rarity, an Iso8Cost and an Iso8Conversion,
 * moved through a Thrift protocol. All four travel as 32-bit integers, with Rarity cast to and
 * from its int value, and all four are required. Read throws INVALID_DATA after the struct ends if
 * any of them is missing, and Write always emits all four in ID order.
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
  public class SkillLeveling : TAbstractBase, TBase
  {
    public int Level { get; set; }

    public Rarity Rarity { get; set; }

    public int Iso8Cost { get; set; }

    public int Iso8Conversion { get; set; }

    public SkillLeveling() {
    }

    public void Read (TProtocol iprot)
    {
      // Each flag records whether its field arrived with the I32 type; a field with the right ID
      // but another type is skipped and leaves its flag false.
      bool isset_level = false;
      bool isset_rarity = false;
      bool isset_iso8Cost = false;
      bool isset_iso8Conversion = false;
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
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
              isset_level = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast stores any int received, including values with no named Rarity member.
              Rarity = (Rarity)iprot.ReadI32();
              isset_rarity = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Iso8Cost = iprot.ReadI32();
              isset_iso8Cost = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Iso8Conversion = iprot.ReadI32();
              isset_iso8Conversion = true;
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
      // Because ints default to 0, these flags are the only way to tell a missing field from a
      // transmitted 0. For example, a struct holding only fields 2 to 4 fails here, even though
      // Level would read back as 0.
      if (!isset_level)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rarity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_iso8Cost)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_iso8Conversion)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillLeveling");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "level";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Written as the enum's underlying int so that Read's cast restores the same value.
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "iso8Cost";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Iso8Cost);
      oprot.WriteFieldEnd();
      field.Name = "iso8Conversion";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Iso8Conversion);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillLeveling(");
      __sb.Append("Level: ");
      __sb.Append(Level);
      __sb.Append(",Rarity: ");
      // An enum appends its member name, or its number when the value has no named member.
      __sb.Append(Rarity);
      __sb.Append(",Iso8Cost: ");
      __sb.Append(Iso8Cost);
      __sb.Append(",Iso8Conversion: ");
      __sb.Append(Iso8Conversion);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
