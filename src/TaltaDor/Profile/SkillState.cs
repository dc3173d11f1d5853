using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Profile
{
  [Serializable]
  public class SkillState : TAbstractBase, TBase
  {
    public string SkillId { get; set; }

    public int Level { get; set; }

    public int MaxLevel { get; set; }

    public SkillState() {
    }

    public SkillState(string skillId, int level, int maxLevel) : this() {
      this.SkillId = skillId;
      this.Level = level;
      this.MaxLevel = maxLevel;
    }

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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
