/*
 * Returns a skill id together with a list of skin ids as a Thrift struct in which both fields are
 * required. Read marks the list present only after every entry has been read, then throws
 * INVALID_DATA if either field is missing. Write emits both fields unconditionally, so there is no
 * presence flag, and Skins must hold a list before Write is called.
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
  public class SkillInfoResponse : TAbstractBase, TBase
  {
    public string SkillId { get; set; }

    /// <summary>
    /// Plain property with no presence flag, because the field is required.
    /// </summary>
    public List<string> Skins { get; set; }

    public SkillInfoResponse() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_skillId = false;
      bool isset_skins = false;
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
            if (field.Type == TType.List) {
              {
                // Replaced by a new list on each list at field 2, so a repeated field keeps only
                // the last one.
                Skins = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  string _elem0;
                  _elem0 = iprot.ReadString();
                  Skins.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
              // Set after ReadListEnd, so the field counts as present only once the whole list has
              // been read. A header count of 0 still counts.
              isset_skins = true;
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
      if (!isset_skins)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillInfoResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkillId);
      oprot.WriteFieldEnd();
      field.Name = "skins";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // Skins.Count is read directly, so a null Skins stops Write with an exception after field
        // 1 has already been written.
        oprot.WriteListBegin(new TList(TType.String, Skins.Count));
        foreach (string _iter0 in Skins)
        {
          oprot.WriteString(_iter0);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillInfoResponse(");
      __sb.Append("SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(",Skins: ");
      // Shows the list's type name rather than its entries.
      __sb.Append(Skins);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
