/*
 * Carries one required string, InteractiveId, over a Thrift protocol. Read fills it from field 1
 * and rejects a struct that lacks it, Write always emits it under that same ID, and ToString
 * prints it for diagnostics.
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
  public class Loot : TAbstractBase, TBase
  {
    public string InteractiveId { get; set; }

    public Loot() {
    }

    public void Read (TProtocol iprot)
    {
      // Set only when field 1 arrives with the string type; a field 1 of any other type is skipped
      // and leaves this false.
      bool isset_interactiveId = false;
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
              InteractiveId = iprot.ReadString();
              isset_interactiveId = true;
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
      // Checked only after the stop marker, so field order on the wire does not matter. A missing
      // id raises INVALID_DATA only once the whole struct has been consumed.
      if (!isset_interactiveId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Loot");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "interactiveId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(InteractiveId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Loot(");
      __sb.Append("InteractiveId: ");
      __sb.Append(InteractiveId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
