/*
 * Asks for a skin by id as a Thrift struct with one required string field at id 1. Read keeps that
 * string and skips any other field, including a field 1 of another type. It throws INVALID_DATA if
 * no string arrived. Write sends the one field and Stop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Skills
{
  [Serializable]
  public class SkinInfoRequest : TAbstractBase, TBase
  {
    public string SkinId { get; set; }

    public SkinInfoRequest() {
    }

    /// <summary>
    /// Sets the only field, so the object can be written right away.
    /// </summary>
    public SkinInfoRequest(string skinId) : this() {
      this.SkinId = skinId;
    }

    public void Read (TProtocol iprot)
    {
      // Tracked in a local, so presence depends on this stream, not on SkinId already holding a
      // value from an earlier read.
      bool isset_skinId = false;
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
              SkinId = iprot.ReadString();
              isset_skinId = true;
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
      // The check follows ReadStructEnd, so the whole struct is consumed even when it is rejected.
      if (!isset_skinId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkinInfoRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skinId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkinId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkinInfoRequest(");
      __sb.Append("SkinId: ");
      __sb.Append(SkinId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
