/*
 * Pairs an entity id (I16, field 1) with a skill id string (field 2), and both are required. Read
 * fills whichever of the two it finds with the expected type and skips everything else. After the
 * stop marker it throws INVALID_DATA if either is missing. Write sends both fields in ID order.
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
  public class PlayerSkill : TAbstractBase, TBase
  {
    public short EntityId { get; set; }

    /// <summary>
    /// This is a required string, and Write sends it unconditionally, so it must be set before
    /// writing.
    /// </summary>
    public string SkillId { get; set; }

    public PlayerSkill() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_entityId = false;
      // This flag is tracked apart from SkillId, so presence is decided by what this read consumed
      // and not by the property's current value.
      bool isset_skillId = false;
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
            if (field.Type == TType.I16) {
              EntityId = iprot.ReadI16();
              isset_entityId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SkillId = iprot.ReadString();
              isset_skillId = true;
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
      // The checks follow field order: if both fields are absent, the entity id check throws
      // first.
      if (!isset_entityId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skillId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerSkill");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "entityId";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(EntityId);
      oprot.WriteFieldEnd();
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkillId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerSkill(");
      __sb.Append("EntityId: ");
      __sb.Append(EntityId);
      __sb.Append(",SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
