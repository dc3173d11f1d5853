/*
 * Describes a matchmaking outcome as a Thrift struct. Success (ID 1) is required, and four fields
 * are optional: GameId, MissionId and Token as strings (IDs 2 to 4), and Squads (ID 5), a map from
 * an i64 key to a list of CharacterState structs. Each optional setter raises its flag in __isset,
 * and Write emits an optional field only when that flag is set and the value is non-null. Read
 * fills the optional fields through the same setters, so a decoded message writes back exactly the
 * fields it received.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Profile;

namespace TaltaDor.Matchmaking
{
  [Serializable]
  public class MatchResult : TAbstractBase, TBase
  {
    private string _gameId;
    private string _missionId;
    private string _token;
    private Dictionary<long, List<CharacterState>> _squads;

    /// <summary>
    /// These flags are public and mutable. Clearing one hides that field from Write even while its
    /// property still holds a value.
    /// </summary>
    public Isset __isset;

    public bool Success { get; set; }

    public string GameId
    {
      get {
        return _gameId;
      }
      set {
        // The flag is raised even when the value is null; Write still leaves the field out because
        // it also checks for null.
        __isset.gameId = true;
        this._gameId = value;
      }
    }

    public string MissionId
    {
      get {
        return _missionId;
      }
      set {
        __isset.missionId = true;
        this._missionId = value;
      }
    }

    public string Token
    {
      get {
        return _token;
      }
      set {
        __isset.token = true;
        this._token = value;
      }
    }

    public Dictionary<long, List<CharacterState>> Squads
    {
      get {
        return _squads;
      }
      set {
        __isset.squads = true;
        this._squads = value;
      }
    }


    /// <summary>
    /// There is one flag per optional field. Success has none because Write always sends it and
    /// Read treats it as required.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool gameId;
      public bool missionId;
      public bool token;
      public bool squads;
    }

    public MatchResult() {
    }

    public void Read (TProtocol iprot)
    {
      // Only Success is tracked. Optional fields may be missing without error and keep whatever
      // the instance already held.
      bool isset_success = false;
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
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
              isset_success = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GameId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MissionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one, so received squads are never merged
                // with existing entries.
                Squads = new Dictionary<long, List<CharacterState>>();
                TMap _map0 = iprot.ReadMapBegin();
                // The loop count comes from the map header. For two keys holding three and one
                // characters, this reads a key, a list of 3 structs, a key, then a list of 1
                // struct.
                for( int _i0 = 0; _i0 < _map0.Count; ++_i0)
                {
                  long _key0;
                  List<CharacterState> _val0;
                  _key0 = iprot.ReadI64();
                  {
                    _val0 = new List<CharacterState>();
                    TList _list1 = iprot.ReadListBegin();
                    for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                    {
                      CharacterState _elem1;
                      _elem1 = new CharacterState();
                      // Each CharacterState decodes itself from the same stream, which advances
                      // the reader past the nested struct before the next element.
                      _elem1.Read(iprot);
                      _val0.Add(_elem1);
                    }
                    iprot.ReadListEnd();
                  }
                  // Indexer assignment lets a repeated key overwrite its earlier list instead of
                  // throwing, so the last occurrence wins.
                  Squads[_key0] = _val0;
                }
                iprot.ReadMapEnd();
              }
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
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MatchResult");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // A null value is left out even when flagged, and an unflagged value is left out even when
      // non-null.
      if (GameId != null && __isset.gameId) {
        field.Name = "gameId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameId);
        oprot.WriteFieldEnd();
      }
      if (MissionId != null && __isset.missionId) {
        field.Name = "missionId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MissionId);
        oprot.WriteFieldEnd();
      }
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Squads != null && __isset.squads) {
        field.Name = "squads";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header records key type i64, value type list and the entry count before any entry
          // is written.
          oprot.WriteMapBegin(new TMap(TType.I64, TType.List, Squads.Count));
          foreach (long _iter0 in Squads.Keys)
          {
            oprot.WriteI64(_iter0);
            {
              // Each list must be non-null, since its Count is read for the list header.
              oprot.WriteListBegin(new TList(TType.Struct, Squads[_iter0].Count));
              foreach (CharacterState _iter1 in Squads[_iter0])
              {
                _iter1.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MatchResult(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",GameId: ");
      __sb.Append(GameId);
      __sb.Append(",MissionId: ");
      __sb.Append(MissionId);
      __sb.Append(",Token: ");
      __sb.Append(Token);
      __sb.Append(",Squads: ");
      // This appends the dictionary's own ToString, which gives its type name rather than its
      // entries.
      __sb.Append(Squads);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
