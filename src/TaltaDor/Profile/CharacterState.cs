using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Common;

namespace TaltaDor.Profile
{
  [Serializable]
  public class CharacterState : TAbstractBase, TBase
  {
    private List<SkillState> _skills;
    private Dictionary<DisplayedCharacterStat, double> _stats;
    private string _activeSkinId;

    public Isset __isset;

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

    // The skin the character wears.
    public string ActiveSkinId
    {
      get {
        return _activeSkinId;
      }
      set {
        __isset.activeSkinId = true;
        this._activeSkinId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool skills;
      public bool stats;
      public bool activeSkinId;
    }

    public CharacterState() {
    }

    // The skills the character fights with.
    public IEnumerable<string> ActiveSkillIds {
      get {
        var ids = new List<string>();
        if (Skills != null)
          foreach (SkillState skill in Skills)
            ids.Add(skill.SkillId);
        return ids;
      }
    }

    // The character's stats on one line, for the log.
    public string DebugStats() {
      if (Stats == null)
        return CharacterId + ": no stats";
      var stats = new List<string>();
      foreach (KeyValuePair<DisplayedCharacterStat, double> pair in Stats)
        stats.Add(pair.Key + " " + pair.Value);
      return CharacterId + ": " + string.Join(", ", stats.ToArray());
    }

    public void Read (TProtocol iprot)
    {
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
          case 2:
            if (field.Type == TType.List) {
              {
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
            if (field.Type == TType.String) {
              ActiveSkinId = iprot.ReadString();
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
      oprot.WriteString(CharacterId);
      oprot.WriteFieldEnd();
      if (Skills != null && __isset.skills) {
        field.Name = "skills";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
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
          foreach (DisplayedCharacterStat _iter1 in Stats.Keys)
          {
            oprot.WriteI32((int)_iter1);
            oprot.WriteDouble(Stats[_iter1]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActiveSkinId != null && __isset.activeSkinId) {
        field.Name = "activeSkinId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ActiveSkinId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterState(");
      __sb.Append("CharacterId: ");
      __sb.Append(CharacterId);
      __sb.Append(",Skills: ");
      __sb.Append(Skills);
      __sb.Append(",Stats: ");
      __sb.Append(Stats);
      __sb.Append(",ActiveSkinId: ");
      __sb.Append(ActiveSkinId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
