/*
 * Sends the required CharacterId string of a transcend request as Thrift field 1. Write always
 * emits it. Read takes fields in any order, skips unknown IDs or a field 1 of the wrong type and
 * raises INVALID_DATA after the struct closes if no string field 1 came.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Prestige
{
  [Serializable]
  public class TranscendRequest : TAbstractBase, TBase
  {
    public string CharacterId { get; set; }

    public TranscendRequest() {
    }

    /// <summary>
    /// This constructor sets the only required field after running the empty constructor.
    /// </summary>
    public TranscendRequest(string characterId) : this() {
      this.CharacterId = characterId;
    }

    public void Read (TProtocol iprot)
    {
      // A per-call flag, so only a CharacterId read in this call counts toward the required check.
      bool isset_characterId = false;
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
              CharacterId = iprot.ReadString();
              isset_characterId = true;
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
      // The throw comes after ReadStructEnd, leaving the reader past the struct even on rejection.
      if (!isset_characterId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TranscendRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "characterId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CharacterId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("TranscendRequest(");
      __sb.Append("CharacterId: ");
      __sb.Append(CharacterId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
