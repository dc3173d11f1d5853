/*
 * Holds one character's state as a Thrift struct and converts it to and from a TProtocol stream.
 * Each optional member's setter raises its flag in __isset. Write emits an optional field only
 * when that flag is set, and for reference types only when the value is also non-null, so a member
 * never assigned is left out rather than sent as its default. Read walks the incoming fields by id
 * and assigns them through the same setters. It rejects the struct when the required character id
 * never arrived. Nested SkillState, PrestigeInfo and TranscendInfo values read and write
 * themselves on the same protocol, in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Common;
using TaltaDor.DataModel;

namespace TaltaDor.Profile
{
  [Serializable]
  public partial class CharacterState : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the optional members. In this class they are assigned only through the
    /// properties, so the matching __isset flag is always raised alongside the value.
    /// </summary>
    private List<SkillState> _skills;
    private Dictionary<DisplayedCharacterStat, double> _stats;
    private TaltaDor.DataModel.Prestige _currentPrestige;
    private TaltaDor.DataModel.Prestige _maxPrestige;
    private Rarity _rarity;
    private int _maxLevel;
    private PrestigeInfo _prestigeInfo;
    private TranscendInfo _transcendInfo;
    private string _nextTranscendCharacterId;
    private CharacterRole _role;
    private long _sideMissionTimeLeft;

    /// <summary>
    /// Per-field presence flags that Write consults. A setter raises its flag even when given null
    /// or the type's default, and nothing here ever clears a flag once it is set.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Required field 1 has no presence flag: Write always emits it, and Read throws when it is
    /// missing.
    /// </summary>
    public string CharacterId { get; set; }

    public List<SkillState> Skills
    {
      get {
        return _skills;
      }
      set {
        __isset.skills = true;
        this._skills = value;
      }
    }

    /// <summary>
    /// Serialized as field 3, a map from the stat enum, sent as i32, to a double.
    /// </summary>
    public Dictionary<DisplayedCharacterStat, double> Stats
    {
      get {
        return _stats;
      }
      set {
        __isset.stats = true;
        this._stats = value;
      }
    }

    public TaltaDor.DataModel.Prestige CurrentPrestige
    {
      get {
        return _currentPrestige;
      }
      set {
        __isset.currentPrestige = true;
        this._currentPrestige = value;
      }
    }

    public TaltaDor.DataModel.Prestige MaxPrestige
    {
      get {
        return _maxPrestige;
      }
      set {
        __isset.maxPrestige = true;
        this._maxPrestige = value;
      }
    }

    public Rarity Rarity
    {
      get {
        return _rarity;
      }
      set {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int MaxLevel
    {
      get {
        return _maxLevel;
      }
      set {
        __isset.maxLevel = true;
        this._maxLevel = value;
      }
    }

    public PrestigeInfo PrestigeInfo
    {
      get {
        return _prestigeInfo;
      }
      set {
        __isset.prestigeInfo = true;
        this._prestigeInfo = value;
      }
    }

    public TranscendInfo TranscendInfo
    {
      get {
        return _transcendInfo;
      }
      set {
        __isset.transcendInfo = true;
        this._transcendInfo = value;
      }
    }

    public string NextTranscendCharacterId
    {
      get {
        return _nextTranscendCharacterId;
      }
      set {
        __isset.nextTranscendCharacterId = true;
        this._nextTranscendCharacterId = value;
      }
    }

    public CharacterRole Role
    {
      get {
        return _role;
      }
      set {
        __isset.role = true;
        this._role = value;
      }
    }

    public long SideMissionTimeLeft
    {
      get {
        return _sideMissionTimeLeft;
      }
      set {
        __isset.sideMissionTimeLeft = true;
        this._sideMissionTimeLeft = value;
      }
    }


    /// <summary>
    /// One flag per optional member, named after the wire field it guards.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool skills;
      public bool stats;
      public bool currentPrestige;
      public bool maxPrestige;
      public bool rarity;
      public bool maxLevel;
      public bool prestigeInfo;
      public bool transcendInfo;
      public bool nextTranscendCharacterId;
      public bool role;
      public bool sideMissionTimeLeft;
    }

    public CharacterState() {
    }

    // The character's stats on one line, for the log.
    public string DebugStats() {
      // A null Stats gives a fixed message, while an empty map yields the id, then ": " and
      // nothing after it.
      if (Stats == null)
        return CharacterId + ": no stats";
      var stats = new List<string>();
      // Pairs appear in the dictionary's enumeration order, each as the key's ToString, a space
      // and the value, so a stat holding 2.5 renders as its name followed by " 2.5".
      foreach (KeyValuePair<DisplayedCharacterStat, double> pair in Stats)
        stats.Add(pair.Key + " " + pair.Value);
      return CharacterId + ": " + string.Join(", ", stats.ToArray());
    }


    public void Read (TProtocol iprot)
    {
      // Only the required field needs a local flag; optional ones record presence through their
      // setters' __isset flags.
      bool isset_characterId = false;
      TField field;
      iprot.ReadStructBegin();
      // Fields are taken in whatever order they arrive until the Stop marker. A field absent from
      // the stream keeps whatever value this instance already held, so calling Read on a reused
      // object does not clear it.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // A known id with an unexpected wire type is skipped rather than failing here. For field
          // 1 that leaves isset_characterId false, so the struct is rejected at the end.
          case 1:
            if (field.Type == TType.String) {
              CharacterId = iprot.ReadString();
              isset_characterId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, and each element is a SkillState that
                // reads its own nested struct from the same protocol.
                Skills = new List<SkillState>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  SkillState _elem0;
                  _elem0 = new SkillState();
                  _elem0.Read(iprot);
                  Skills.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // Keys arrive as i32 and are cast to the enum without a range check, so unknown
                // numbers are kept as they are. A repeated key overwrites the earlier value.
                Stats = new Dictionary<DisplayedCharacterStat, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map1.Count; ++_i1)
                {
                  DisplayedCharacterStat _key1;
                  double _val1;
                  _key1 = (DisplayedCharacterStat)iprot.ReadI32();
                  _val1 = iprot.ReadDouble();
                  Stats[_key1] = _val1;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CurrentPrestige = (TaltaDor.DataModel.Prestige)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              MaxPrestige = (TaltaDor.DataModel.Prestige)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Rarity = (Rarity)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              MaxLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              PrestigeInfo = new PrestigeInfo();
              PrestigeInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              TranscendInfo = new TranscendInfo();
              TranscendInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              NextTranscendCharacterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Role = (CharacterRole)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I64) {
              SideMissionTimeLeft = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped by their wire type, so a sender with extra fields can
          // still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // This check runs only after the whole struct is consumed, so on failure the stream is
      // already past this struct.
      if (!isset_characterId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CharacterState");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "characterId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Field 1 is written unconditionally, whatever CharacterId holds.
      oprot.WriteString(CharacterId);
      oprot.WriteFieldEnd();
      // Reference-typed optional fields need both a non-null value and the flag, while the
      // value-typed ones below check only the flag. For example, MaxLevel set to 0 is sent as 0,
      // but a MaxLevel never set is left out.
      if (Skills != null && __isset.skills) {
        field.Name = "skills";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and count before the elements, and the reader
          // sizes its loop from that count.
          oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
          foreach (SkillState _iter0 in Skills)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Stats != null && __isset.stats) {
        field.Name = "stats";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, Stats.Count));
          // Iterates the keys and looks each value up again, writing entries in the dictionary's
          // enumeration order.
          foreach (DisplayedCharacterStat _iter1 in Stats.Keys)
          {
            oprot.WriteI32((int)_iter1);
            oprot.WriteDouble(Stats[_iter1]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.currentPrestige) {
        field.Name = "currentPrestige";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CurrentPrestige);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxPrestige) {
        field.Name = "maxPrestige";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MaxPrestige);
        oprot.WriteFieldEnd();
      }
      if (__isset.rarity) {
        field.Name = "rarity";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Rarity);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxLevel) {
        field.Name = "maxLevel";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxLevel);
        oprot.WriteFieldEnd();
      }
      if (PrestigeInfo != null && __isset.prestigeInfo) {
        field.Name = "prestigeInfo";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        PrestigeInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TranscendInfo != null && __isset.transcendInfo) {
        field.Name = "transcendInfo";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        TranscendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NextTranscendCharacterId != null && __isset.nextTranscendCharacterId) {
        field.Name = "nextTranscendCharacterId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NextTranscendCharacterId);
        oprot.WriteFieldEnd();
      }
      if (__isset.role) {
        field.Name = "role";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Role);
        oprot.WriteFieldEnd();
      }
      if (__isset.sideMissionTimeLeft) {
        field.Name = "sideMissionTimeLeft";
        field.Type = TType.I64;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SideMissionTimeLeft);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's field loop; without it the reader would keep consuming
      // the following bytes as fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every member whatever its __isset flag, so unset value fields show their defaults,
    /// such as "MaxLevel: 0".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterState(");
      __sb.Append("CharacterId: ");
      __sb.Append(CharacterId);
      __sb.Append(",Skills: ");
      __sb.Append(Skills);
      __sb.Append(",Stats: ");
      __sb.Append(Stats);
      __sb.Append(",CurrentPrestige: ");
      __sb.Append(CurrentPrestige);
      __sb.Append(",MaxPrestige: ");
      __sb.Append(MaxPrestige);
      __sb.Append(",Rarity: ");
      __sb.Append(Rarity);
      __sb.Append(",MaxLevel: ");
      __sb.Append(MaxLevel);
      __sb.Append(",PrestigeInfo: ");
      __sb.Append(PrestigeInfo);
      __sb.Append(",TranscendInfo: ");
      __sb.Append(TranscendInfo);
      __sb.Append(",NextTranscendCharacterId: ");
      __sb.Append(NextTranscendCharacterId);
      __sb.Append(",Role: ");
      __sb.Append(Role);
      __sb.Append(",SideMissionTimeLeft: ");
      __sb.Append(SideMissionTimeLeft);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
