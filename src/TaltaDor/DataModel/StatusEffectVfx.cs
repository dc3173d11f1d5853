/*
 * Pairs an effect type with two effect strings and moves them over the Thrift protocol. Read fills
 * EffectType and EffectVfx from fields 1 and 2, which are required, and NegativeVfx from field 3,
 * which is optional. The Isset struct records whether NegativeVfx was assigned. Write emits field
 * 3 only when that flag is set and the value is non-null, so an absent optional field stays absent
 * after a round trip.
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
  public class StatusEffectVfx : TAbstractBase, TBase
  {
    private string _negativeVfx;

    public EffectType EffectType { get; set; }

    public string EffectVfx { get; set; }

    public string NegativeVfx
    {
      get
      {
        return _negativeVfx;
      }
      set
      {
        // Any assignment, including null, raises the flag; Write still omits field 3 while the
        // value is null.
        __isset.negativeVfx = true;
        this._negativeVfx = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool negativeVfx;
    }

    public StatusEffectVfx() {
    }

    public void Read (TProtocol iprot)
    {
      // These local flags record which required fields arrived. They are checked only after the
      // whole struct is read, so the order of fields on the wire does not matter.
      bool isset_effectType = false;
      bool isset_effectVfx = false;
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
              // The raw integer is cast without a range check, so a value that matches no enum
              // member is still accepted.
              EffectType = (EffectType)iprot.ReadI32();
              isset_effectType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EffectVfx = iprot.ReadString();
              isset_effectVfx = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              NegativeVfx = iprot.ReadString();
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
      // If field 1 or 2 is missing, or was sent with the wrong wire type and skipped, Read throws
      // INVALID_DATA here, after the stream has already moved past the struct.
      if (!isset_effectType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectVfx)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StatusEffectVfx");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "effectType";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)EffectType);
      oprot.WriteFieldEnd();
      field.Name = "effectVfx";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(EffectVfx);
      oprot.WriteFieldEnd();
      if (NegativeVfx != null && __isset.negativeVfx) {
        field.Name = "negativeVfx";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NegativeVfx);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StatusEffectVfx(");
      __sb.Append("EffectType: ");
      __sb.Append(EffectType);
      __sb.Append(",EffectVfx: ");
      __sb.Append(EffectVfx);
      __sb.Append(",NegativeVfx: ");
      __sb.Append(NegativeVfx);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
