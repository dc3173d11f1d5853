/*
 * A Thrift struct with no fields, used as a bare acknowledgement. Read skips any fields until the
 * stop marker, Write emits only the stop marker, and ToString prints the empty form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.UdpHandshake
{
  [Serializable]
  public class UdpReceived : TAbstractBase, TBase
  {
    public UdpReceived() {
    }

    public void Read (TProtocol iprot)
    {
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
          default: 
            // Any field is skipped regardless of id or type, so extra fields from a sender never
            // cause a failure here.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UdpReceived");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UdpReceived(");
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
