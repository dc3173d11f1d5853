/*
 * Holds the three required Thrift fields of a lobby join: PlayerId as an i64 (ID 1), StoreType as
 * an enum sent as i32 (ID 2) and Token as a string (ID 3). Write emits all three in ID order. Read
 * accepts them in any order and tracks each with its own local flag. It throws INVALID_DATA after
 * the struct ends if any field is absent or arrived with the wrong wire type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Lobby
{
  [Serializable]
  public class JoinLobbyRequest : TAbstractBase, TBase
  {
    public long PlayerId { get; set; }

    public StoreType StoreType { get; set; }

    public string Token { get; set; }

    public JoinLobbyRequest() {
    }

    /// <summary>
    /// Fills all three fields that Write sends; Write itself never checks whether they were
    /// assigned.
    /// </summary>
    public JoinLobbyRequest(long playerId, StoreType storeType, string token) : this() {
      this.PlayerId = playerId;
      this.StoreType = storeType;
      this.Token = token;
    }

    public void Read (TProtocol iprot)
    {
      // These flags are locals, so each Read starts with all three unset. Values left on the
      // instance by an earlier Read do not satisfy the required checks.
      bool isset_playerId = false;
      bool isset_storeType = false;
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
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
              isset_playerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The i32 is cast straight to StoreType with no range check. A number with no
              // matching member becomes an unnamed enum value rather than an error.
              StoreType = (StoreType)iprot.ReadI32();
              isset_storeType = true;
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
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_storeType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_token)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("JoinLobbyRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "playerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "storeType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The enum goes out as its underlying int, the inverse of the cast in Read.
      oprot.WriteI32((int)StoreType);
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
      StringBuilder __sb = new StringBuilder("JoinLobbyRequest(");
      __sb.Append("PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",StoreType: ");
      // Appending the enum prints its member name, or the bare number when no member matches.
      __sb.Append(StoreType);
      __sb.Append(",Token: ");
      __sb.Append(Token);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
