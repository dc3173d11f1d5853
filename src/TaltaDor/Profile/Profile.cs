/*
 * Holds a player's profile, made up of an id, a tag, characters by id, a squad list and currencies
 * by id, plus optional division info and a skill map, and moves it through a Thrift protocol. The
 * five required members have no presence flags. Read throws INVALID_DATA when any of them is
 * absent, and Write emits them unconditionally, so Characters, Squad and Currencies must be
 * non-null before writing. DivisionInfo and Skills use __isset flags raised by their setters.
 * Callers read characters through a read-only copy, replace one with UpdateCharacter and query
 * balances with GetCurrency, all against the same dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using System.Collections.ObjectModel;
using TaltaDor.Division;

namespace TaltaDor.Profile
{
  [Serializable]
  public partial class Profile : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the two optional members, assigned through the properties so that the
    /// __isset flags follow.
    /// </summary>
    private DivisionInfo _divisionInfo;
    private Dictionary<string, SkillState> _skills;

    public Isset __isset;

    public long PlayerId { get; set; }

    public string GamerTag { get; set; }

    /// <summary>
    /// Read keys this map by the strings in the stream and does not compare them with each
    /// CharacterState's own CharacterId. UpdateCharacter, by contrast, uses CharacterId as the key.
    /// </summary>
    public Dictionary<string, CharacterState> Characters { get; set; }

    /// <summary>
    /// Order is preserved as read and written, and duplicate entries are kept.
    /// </summary>
    public List<string> Squad { get; set; }

    public Dictionary<string, CurrencyValue> Currencies { get; set; }

    public DivisionInfo DivisionInfo
    {
      get {
        return _divisionInfo;
      }
      set {
        __isset.divisionInfo = true;
        this._divisionInfo = value;
      }
    }

    public Dictionary<string, SkillState> Skills
    {
      get {
        return _skills;
      }
      set {
        __isset.skills = true;
        this._skills = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool divisionInfo;
      public bool skills;
    }

    public Profile() {
    }

    /// <summary>
    /// The characters keyed by id as they are now, in a copy that can't be changed; UpdateCharacter
    /// changes the characters.
    /// </summary>
    public ReadOnlyDictionary<TaltaDor.DataModel.CharacterId, CharacterState> CharactersReadOnly {
      // Builds a new dictionary on every get, converting each string key to CharacterId. A copy
      // already taken won't show later UpdateCharacter calls, but the CharacterState objects
      // themselves are shared with Characters. A null Characters throws here.
      get {
        var byId = new Dictionary<TaltaDor.DataModel.CharacterId, CharacterState>();
        foreach (KeyValuePair<string, CharacterState> pair in Characters)
          byId[pair.Key] = pair.Value;
        return new ReadOnlyDictionary<TaltaDor.DataModel.CharacterId, CharacterState>(byId);
      }
    }

    // Adds the character, or replaces the one with its id.
    public void UpdateCharacter(CharacterState character) {
      // A new id adds an entry and an existing one is overwritten. A null CharacterId makes the
      // dictionary throw ArgumentNullException.
      Characters[character.CharacterId] = character;
    }

    // The balance; 0 for a currency the profile doesn't hold, which is logged unless warnIfMissing is false.
    public int GetCurrency(CurrencyId currencyId, bool warnIfMissing = true) {
      CurrencyValue value;
      // Looks the currency up by currencyId.Value, the string used as the Currencies key. A stored
      // amount of 250 returns 250, while an absent id returns 0, so a caller can't tell a missing
      // currency from a zero balance.
      if (Currencies.TryGetValue(currencyId.Value, out value))
        return value.Amount;
      // Logging is the only side effect; pass false where absence is expected.
      if (warnIfMissing)
        Log.Warning("Profile {0} holds no {1}", PlayerId, currencyId.Value);
      return 0;
    }

    public void Read (TProtocol iprot)
    {
      // One local flag per required field; DivisionInfo and Skills record presence through their
      // setters instead.
      bool isset_playerId = false;
      bool isset_gamerTag = false;
      bool isset_characters = false;
      bool isset_squad = false;
      bool isset_currencies = false;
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
            if (field.Type == TType.String) {
              GamerTag = iprot.ReadString();
              isset_gamerTag = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // Each value reads its own CharacterState struct, which throws if it lacks a
                // character id, so one bad entry fails the whole profile.
                Characters = new Dictionary<string, CharacterState>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i0 = 0; _i0 < _map0.Count; ++_i0)
                {
                  string _key0;
                  CharacterState _val0;
                  _key0 = iprot.ReadString();
                  _val0 = new CharacterState();
                  _val0.Read(iprot);
                  Characters[_key0] = _val0;
                }
                iprot.ReadMapEnd();
              }
              // The flag is set once the map has been read, so an empty map still counts as
              // present.
              isset_characters = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                Squad = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  string _elem1;
                  _elem1 = iprot.ReadString();
                  Squad.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
              isset_squad = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                Currencies = new Dictionary<string, CurrencyValue>();
                TMap _map2 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map2.Count; ++_i2)
                {
                  string _key2;
                  CurrencyValue _val2;
                  _key2 = iprot.ReadString();
                  _val2 = new CurrencyValue();
                  _val2.Read(iprot);
                  Currencies[_key2] = _val2;
                }
                iprot.ReadMapEnd();
              }
              isset_currencies = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              DivisionInfo = new DivisionInfo();
              DivisionInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                // Skills has no local flag. A profile without it passes the required checks, and
                // Skills keeps its previous value, which is null on a new instance.
                Skills = new Dictionary<string, SkillState>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i3 = 0; _i3 < _map3.Count; ++_i3)
                {
                  string _key3;
                  SkillState _val3;
                  _key3 = iprot.ReadString();
                  _val3 = new SkillState();
                  _val3.Read(iprot);
                  Skills[_key3] = _val3;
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
      // These checks run after ReadStructEnd in field order; the first missing field throws and
      // the later ones are not checked.
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gamerTag)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_characters)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_squad)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_currencies)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Profile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "playerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "gamerTag";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GamerTag);
      oprot.WriteFieldEnd();
      field.Name = "characters";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // Characters must be non-null here, as must Squad and Currencies below. Each map entry
        // writes the key string followed by the nested struct.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Characters.Count));
        foreach (string _iter0 in Characters.Keys)
        {
          oprot.WriteString(_iter0);
          Characters[_iter0].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "squad";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, Squad.Count));
        foreach (string _iter1 in Squad)
        {
          oprot.WriteString(_iter1);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "currencies";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Currencies.Count));
        foreach (string _iter2 in Currencies.Keys)
        {
          oprot.WriteString(_iter2);
          Currencies[_iter2].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // Optional fields need both the flag and a non-null value, so setting DivisionInfo to null
      // raises the flag but still leaves the field out.
      if (DivisionInfo != null && __isset.divisionInfo) {
        field.Name = "divisionInfo";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        DivisionInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Skills != null && __isset.skills) {
        field.Name = "skills";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Skills.Count));
          foreach (string _iter3 in Skills.Keys)
          {
            oprot.WriteString(_iter3);
            Skills[_iter3].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Profile(");
      __sb.Append("PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",GamerTag: ");
      __sb.Append(GamerTag);
      __sb.Append(",Characters: ");
      __sb.Append(Characters);
      __sb.Append(",Squad: ");
      __sb.Append(Squad);
      __sb.Append(",Currencies: ");
      __sb.Append(Currencies);
      __sb.Append(",DivisionInfo: ");
      __sb.Append(DivisionInfo);
      __sb.Append(",Skills: ");
      __sb.Append(Skills);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
