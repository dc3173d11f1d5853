/*
 * Returns the outcome of a revive request as one required Bool in field 1. Read demands that flag
 * and throws INVALID_DATA without it, so a missing answer never turns into false. Write always
 * emits Success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Game
{
  [Serializable]
  public class ReviveSquadResponse : TAbstractBase, TBase
  {
    public bool Success { get; set; }

    public ReviveSquadResponse() {
    }

    public void Read (TProtocol iprot)
    {
      // This is set only when field 1 arrives as a Bool; other types under ID 1 are skipped and
      // leave it false.
      bool isset_success = false;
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
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
              isset_success = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping unknown IDs lets a peer send extra fields without breaking this read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReviveSquadResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ReviveSquadResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
