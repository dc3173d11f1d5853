/*
 * Describes a skill's state as a Thrift struct: required id, level and max level at ids 1 to 3,
 * plus an optional map at id 4 from DisplayedSkillStat to a double. The three-argument constructor
 * fills only the required fields, so an instance built that way writes no map until Stats is
 * assigned. Read rebuilds the map entry by entry and rejects the struct if a required field is
 * missing. Write emits the required fields, then the map when __isset.stats is set and the map is
 * non-null.
 */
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
  public partial class SkillState : TAbstractBase, TBase
  {
    /// <summary>
    /// Keys are enum values carried on the wire as i32; values are doubles.
    /// </summary>
    private Dictionary<DisplayedSkillStat, double> _stats;

    public Isset __isset;

    public string SkillId { get; set; }

    public int Level { get; set; }

    public int MaxLevel { get; set; }

    public Dictionary<DisplayedSkillStat, double> Stats
    {
      get {
        return _stats;
      }
      set {
        __isset.stats = true;
        this._stats = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool stats;
    }

    public SkillState() {
    }

    /// <summary>
    /// Sets only the required fields. Stats stays null and unflagged, so Write omits field 4.
    /// </summary>
    public SkillState(string skillId, int level, int maxLevel) : this() {
      this.SkillId = skillId;
      this.Level = level;
      this.MaxLevel = maxLevel;
    }

    /// <summary>
    /// Presence comes from the locals, not from property values. An explicit 0 read for level
    /// counts as present, while an absent level fails even though the property already defaults to
    /// 0.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_skillId = false;
      bool isset_level = false;
      bool isset_maxLevel = false;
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
              SkillId = iprot.ReadString();
              isset_skillId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
              isset_level = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MaxLevel = iprot.ReadI32();
              isset_maxLevel = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any earlier one, so entries never merge across reads
                // or across a repeated field 4.
                Stats = new Dictionary<DisplayedSkillStat, double>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i0 = 0; _i0 < _map0.Count; ++_i0)
                {
                  DisplayedSkillStat _key0;
                  double _val0;
                  // The key is cast from i32 without checking that the enum names it.
                  _key0 = (DisplayedSkillStat)iprot.ReadI32();
                  _val0 = iprot.ReadDouble();
                  // The indexer overwrites instead of throwing as Add would. For example, two
                  // entries for one key carrying 1.5 and then 2.0 leave 2.0, and the map ends one
                  // entry smaller than the header count.
                  Stats[_key0] = _val0;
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
      // Stats has no check because field 4 is optional.
      if (!isset_skillId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_level)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_maxLevel)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillState");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkillId);
      oprot.WriteFieldEnd();
      field.Name = "level";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "maxLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxLevel);
      oprot.WriteFieldEnd();
      if (Stats != null && __isset.stats) {
        field.Name = "stats";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header count is Stats.Count, and the loop writes one key and value per key, so
          // header and body agree unless Stats changes during Write.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, Stats.Count));
          // Key enumeration order sets the order of entries on the wire; Read does not depend on
          // it.
          foreach (DisplayedSkillStat _iter0 in Stats.Keys)
          {
            oprot.WriteI32((int)_iter0);
            oprot.WriteDouble(Stats[_iter0]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillState(");
      __sb.Append("SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",MaxLevel: ");
      __sb.Append(MaxLevel);
      __sb.Append(",Stats: ");
      // A dictionary appends its type name, not its entries.
      __sb.Append(Stats);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
