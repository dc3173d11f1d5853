/*
 * Carries whether a mission is paused, as one required Bool in field 1. Read loops over fields
 * until the stop marker, keeps only a Bool with ID 1, and throws INVALID_DATA if none came. Write
 * always sends the current Paused value.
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
  public class MissionPause : TAbstractBase, TBase
  {
    public bool Paused { get; set; }

    public MissionPause() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_paused = false;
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
            // A field 1 of another type, such as I32, is skipped and leaves isset_paused false, so
            // the read fails even though a field with ID 1 was present.
            if (field.Type == TType.Bool) {
              Paused = iprot.ReadBool();
              isset_paused = true;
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
      // Repeated field 1 entries are accepted, and the last Bool read is the value kept.
      if (!isset_paused)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionPause");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "paused";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Paused);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionPause(");
      __sb.Append("Paused: ");
      __sb.Append(Paused);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
