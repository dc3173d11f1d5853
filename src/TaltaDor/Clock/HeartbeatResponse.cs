/*
 * A Thrift struct with two required i64 fields, clientTime (id 1) and serverTime (id 2). Read
 * accepts them in any order, skips unknown ids and fields of the wrong type, and throws
 * INVALID_DATA unless both were read. Write emits both fields in id order, reusing a single
 * TField, then the stop marker.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Clock
{
  [Serializable]
  public class HeartbeatResponse : TAbstractBase, TBase
  {
    public long ClientTime { get; set; }

    public long ServerTime { get; set; }

    public HeartbeatResponse() {
    }

    public void Read (TProtocol iprot)
    {
      // One flag per required field; each must be true once Stop is reached.
      bool isset_clientTime = false;
      bool isset_serverTime = false;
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
              ClientTime = iprot.ReadI64();
              isset_clientTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              ServerTime = iprot.ReadI64();
              isset_serverTime = true;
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
      // Each missing field fails the whole read, even when the other one arrived.
      if (!isset_clientTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_serverTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HeartbeatResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "clientTime";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ClientTime);
      oprot.WriteFieldEnd();
      // The same TField instance is rewritten for the second field, which is safe here because it
      // is written out before it changes.
      field.Name = "serverTime";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ServerTime);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HeartbeatResponse(");
      __sb.Append("ClientTime: ");
      __sb.Append(ClientTime);
      __sb.Append(",ServerTime: ");
      __sb.Append(ServerTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
