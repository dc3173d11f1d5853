/*
 * Carries a single required player id as a Thrift struct with one i64 field. Read scans fields
 * until Stop, skipping unknown ids or a mistyped id field. It throws INVALID_DATA after the struct
 * is consumed if no valid player id arrived, and Write always emits the id.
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
  public class ProfileSubscriptionRequest : TAbstractBase, TBase
  {
    /// <summary>
    /// Write has no presence check, so a default 0 is sent like any other value.
    /// </summary>
    public long PlayerId { get; set; }

    public ProfileSubscriptionRequest() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_playerId = false;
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
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
              isset_playerId = true;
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
      // The exception comes after ReadStructEnd, so the stream is past the struct either way.
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ProfileSubscriptionRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "playerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ProfileSubscriptionRequest(");
      __sb.Append("PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
