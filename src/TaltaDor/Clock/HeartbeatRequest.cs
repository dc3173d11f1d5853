/*
 * A Thrift struct with one required i64 field, clientTime, with id 1. Read walks fields until
 * Stop, skips unknown ids and fields of the wrong type, and throws INVALID_DATA if clientTime
 * never arrived. Write always emits the field, then the stop marker.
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
  public class HeartbeatRequest : TAbstractBase, TBase
  {
    public long ClientTime { get; set; }

    public HeartbeatRequest() {
    }

    public void Read (TProtocol iprot)
    {
      // Tracks whether field 1 was read, since a long has no unset value of its own.
      bool isset_clientTime = false;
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
              // A field 1 of another type is skipped, which leaves the flag false and makes the
              // read fail below.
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
      if (!isset_clientTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HeartbeatRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "clientTime";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ClientTime);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HeartbeatRequest(");
      __sb.Append("ClientTime: ");
      __sb.Append(ClientTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
