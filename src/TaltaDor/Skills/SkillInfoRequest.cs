/*
 * Asks for a skill by id as a Thrift struct with one required string field. Read takes the string
 * from field 1, skips all other fields, and throws INVALID_DATA when field 1 never arrives as a
 * string. Write emits that one field and then Stop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Skills
{
  [Serializable]
  public class SkillInfoRequest : TAbstractBase, TBase
  {
    public string SkillId { get; set; }

    public SkillInfoRequest() {
    }

    /// <summary>
    /// Sets the only field, so the instance is ready for Write.
    /// </summary>
    public SkillInfoRequest(string skillId) : this() {
      this.SkillId = skillId;
    }

    public void Read (TProtocol iprot)
    {
      // Presence is tracked in this local rather than by testing SkillId, so any string read at
      // field 1 satisfies the check, whatever the property held before.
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
      // The check follows ReadStructEnd, so the whole struct is consumed before a rejection.
      if (!isset_skillId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillInfoRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkillId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillInfoRequest(");
      __sb.Append("SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
