/*
 * Reports one player's state: a 64-bit player id and a PlayerState sent as an I32. Read requires
 * both fields with those wire types and throws INVALID_DATA otherwise. Write sends both fields,
 * turning the enum back into its integer value.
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
  public class PlayerStatus : TAbstractBase, TBase
  {
    public long PlayerId { get; set; }

    public PlayerState State { get; set; }

    public PlayerStatus() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_playerId = false;
      bool isset_state = false;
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
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast to PlayerState without a range check, so an integer with no
              // matching enum member is kept as an undefined PlayerState value rather than
              // rejected.
              State = (PlayerState)iprot.ReadI32();
              isset_state = true;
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
      // Example: in a stream that sends field 2 as I64, that field is skipped and isset_state
      // stays false, so the second check below throws.
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerStatus");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "playerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "state";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // This sends the enum's underlying integer, which the reading side casts back as Read does
      // above.
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerStatus(");
      __sb.Append("PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
