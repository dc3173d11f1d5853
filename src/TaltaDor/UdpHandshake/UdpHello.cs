/*
 * Holds two optional Thrift fields, Port (i32, id 1) and Nonce (i64, id 2), each tracked by a flag
 * in __isset. The property setters raise the flags, and Read assigns through those setters, so any
 * field found in the input is marked set. Write sends only flagged fields. Neither field is
 * required, so a missing one keeps its earlier value and flag.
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
  public class UdpHello : TAbstractBase, TBase
  {
    private int _port;
    private long _nonce;

    public int Port
    {
      get
      {
        return _port;
      }
      set
      {
        // Raising the flag here is what makes Write send the port. Assigning _port directly would
        // leave it out of the output.
        __isset.port = true;
        this._port = value;
      }
    }

    public long Nonce
    {
      get
      {
        return _nonce;
      }
      set
      {
        __isset.nonce = true;
        this._nonce = value;
      }
    }


    /// <summary>
    /// Isset is a struct, so a new instance starts with both flags false and copies of it are
    /// independent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool port;
      public bool nonce;
    }

    public UdpHello() {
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
          case 1:
            if (field.Type == TType.I32) {
              // A field 1 with the wrong type is skipped, leaving Port and its flag unchanged.
              Port = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Nonce = iprot.ReadI64();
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UdpHello");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // For example, an instance with only Port = 5000 assigned writes field 1 and then the stop
      // marker, and Nonce is not sent at all.
      if (__isset.port) {
        field.Name = "port";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Port);
        oprot.WriteFieldEnd();
      }
      if (__isset.nonce) {
        field.Name = "nonce";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Nonce);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UdpHello(");
      __sb.Append("Port: ");
      // Unset fields print as 0, so the output cannot tell an unset value from a zero.
      __sb.Append(Port);
      __sb.Append(",Nonce: ");
      __sb.Append(Nonce);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
