/*
 * Carries one required string, WaveId, as Thrift field 1. Read accepts fields in any order and
 * skips unknown IDs. It rejects the message if no string field 1 arrived, and Write always emits
 * field 1.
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
  public class WaveAnnounce : TAbstractBase, TBase
  {
    public string WaveId { get; set; }

    public WaveAnnounce() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_waveId = false;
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
            // A field 1 with a non-string wire type is skipped rather than read, so it does not
            // count toward the required check below.
            if (field.Type == TType.String) {
              WaveId = iprot.ReadString();
              isset_waveId = true;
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
      // The check runs only after ReadStructEnd, so the whole struct is consumed before an
      // incomplete message raises INVALID_DATA.
      if (!isset_waveId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WaveAnnounce");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "waveId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WaveId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("WaveAnnounce(");
      __sb.Append("WaveId: ");
      __sb.Append(WaveId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
