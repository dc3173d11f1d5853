/*
 * Carries the required MissionId string of a matchmaking request as Thrift field 1. Write always
 * emits it. Read tolerates fields in any order and skips unknown ones or a field 1 of the wrong
 * type. It throws INVALID_DATA after the struct ends if no string field 1 was read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Matchmaking
{
  [Serializable]
  public class MatchmakingRequest : TAbstractBase, TBase
  {
    public string MissionId { get; set; }

    /// <summary>
    /// No constructor sets MissionId, so callers assign it before calling Write.
    /// </summary>
    public MatchmakingRequest() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_missionId = false;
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
              MissionId = iprot.ReadString();
              isset_missionId = true;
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
      // The check follows ReadStructEnd, so the stream is left past the struct's end even when the
      // message is rejected.
      if (!isset_missionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MatchmakingRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "missionId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MissionId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MatchmakingRequest(");
      __sb.Append("MissionId: ");
      __sb.Append(MissionId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
