/*
 * Carries two required integers, a new max level and a cost, as a Thrift struct with no optional
 * fields and so no presence flags. Read loops over fields until Stop, keeps only i32 values at ids
 * 1 and 2, and skips everything else. It then throws INVALID_DATA unless both were seen. Write
 * always emits both fields in id order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Profile
{
  [Serializable]
  public class TranscendInfo : TAbstractBase, TBase
  {
    public int NewMaxLevel { get; set; }

    public int CostToTranscend { get; set; }

    public TranscendInfo() {
    }

    public void Read (TProtocol iprot)
    {
      // These locals, not the property defaults, decide presence: an explicit 0 on the wire
      // passes, and a missing field fails.
      bool isset_newMaxLevel = false;
      bool isset_costToTranscend = false;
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
              NewMaxLevel = iprot.ReadI32();
              isset_newMaxLevel = true;
            } else { 
              // A field 1 of another wire type is skipped and later reported as missing.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CostToTranscend = iprot.ReadI32();
              isset_costToTranscend = true;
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
      // Both checks follow ReadStructEnd, so the stream is positioned past this struct even when
      // it is rejected.
      if (!isset_newMaxLevel)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_costToTranscend)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TranscendInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "newMaxLevel";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Values are written as held. No range is enforced here, so a negative level or cost goes
      // out unchanged.
      oprot.WriteI32(NewMaxLevel);
      oprot.WriteFieldEnd();
      field.Name = "costToTranscend";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CostToTranscend);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("TranscendInfo(");
      __sb.Append("NewMaxLevel: ");
      __sb.Append(NewMaxLevel);
      __sb.Append(",CostToTranscend: ");
      __sb.Append(CostToTranscend);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
