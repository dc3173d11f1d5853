/*
 * Holds a prestige type string, a maximum prestige level and a double bonus value, and converts
 * them to and from a Thrift protocol. Read takes fields by ID until the stop marker and throws if
 * any of the three was not seen. Write sends the same IDs and wire types, so Read accepts Write's
 * output.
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
  public class PrestigeBonus : TAbstractBase, TBase
  {
    public PrestigeBonus() {
    }

    /// <summary>
    /// Fills all three fields; the parameterless constructor leaves PrestigeType null and both
    /// numbers at zero.
    /// </summary>
    public PrestigeBonus(string prestigeType, int prestigeLevelMax, double prestigeBonusValue) : this() {
      this.PrestigeType = prestigeType;
      this.PrestigeLevelMax = prestigeLevelMax;
      this.PrestigeBonusValue = prestigeBonusValue;
    }

    public string PrestigeType { get; set; }

    public int PrestigeLevelMax { get; set; }

    public double PrestigeBonusValue { get; set; }

    public void Read (TProtocol iprot)
    {
      // Flags are set only when a field arrives with the expected wire type; a mismatched type is
      // skipped and leaves its flag false, which fails the checks after the loop.
      bool isset_prestigeType = false;
      bool isset_prestigeLevelMax = false;
      bool isset_prestigeBonusValue = false;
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
            if (field.Type == TType.String) {
              this.PrestigeType = iprot.ReadString();
              isset_prestigeType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              this.PrestigeLevelMax = iprot.ReadI32();
              isset_prestigeLevelMax = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Field 3 must be a Double on the wire; an I32 sent here, such as a whole-number bonus
            // of 2, is skipped rather than converted, and Read then throws.
            if (field.Type == TType.Double) {
              this.PrestigeBonusValue = iprot.ReadDouble();
              isset_prestigeBonusValue = true;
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
      // All three fields are required; the checks follow ReadStructEnd, so the struct is fully
      // consumed before any exception is raised.
      if (!isset_prestigeType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_prestigeLevelMax)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_prestigeBonusValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrestigeBonus");
      oprot.WriteStructBegin(struc);
      // The single TField is rewritten before each field; its IDs and types must stay in step with
      // Read's cases.
      TField field = new TField();
      field.Name = "prestigeType";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PrestigeType);
      oprot.WriteFieldEnd();
      field.Name = "prestigeLevelMax";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PrestigeLevelMax);
      oprot.WriteFieldEnd();
      field.Name = "prestigeBonusValue";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(PrestigeBonusValue);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PrestigeBonus(");
      __sb.Append("PrestigeType: ");
      __sb.Append(PrestigeType);
      __sb.Append(",PrestigeLevelMax: ");
      __sb.Append(PrestigeLevelMax);
      __sb.Append(",PrestigeBonusValue: ");
      __sb.Append(PrestigeBonusValue);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
