/*
 * Holds a player's request to join a game: a 64-bit player id, a game id string and a token
 * string, numbered 1 to 3 on the wire. Read accepts the fields in any order by switching on field
 * ID, and it skips unknown or mistyped fields. It throws INVALID_DATA unless all three arrived
 * with the right type. Write always emits all three fields in ID order, followed by the stop
 * marker.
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
  public class JoinGameRequest : TAbstractBase, TBase
  {
    public long PlayerId { get; set; }

    public string GameId { get; set; }

    public string Token { get; set; }

    public JoinGameRequest() {
    }

    public void Read (TProtocol iprot)
    {
      // There is one flag per required field, used only by the checks after the loop, because a
      // long that defaults to 0 cannot show whether it was sent.
      bool isset_playerId = false;
      bool isset_gameId = false;
      bool isset_token = false;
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
            // The type is checked as well as the ID: a field 1 sent as I32 is skipped rather than
            // converted, and it counts as missing.
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
              isset_playerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GameId = iprot.ReadString();
              isset_gameId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
              isset_token = true;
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
      // The checks run in ID order, and every failure raises the same INVALID_DATA, so with
      // several fields missing only the first check is reached.
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_token)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("JoinGameRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "playerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "gameId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // GameId and Token are written unconditionally, so callers must set them before calling
      // Write.
      oprot.WriteString(GameId);
      oprot.WriteFieldEnd();
      field.Name = "token";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Token);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("JoinGameRequest(");
      __sb.Append("PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",GameId: ");
      __sb.Append(GameId);
      __sb.Append(",Token: ");
      __sb.Append(Token);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
