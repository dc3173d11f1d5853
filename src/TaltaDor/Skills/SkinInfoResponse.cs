/*
 * Returns a skin id with the list of skill ids tied to it; both fields are required. Read fills
 * SkinId and builds Skills from a string list, setting the list's presence only after ReadListEnd,
 * and throws INVALID_DATA if either field is missing. Write always emits both in id order, with a
 * list header carrying the element type and count ahead of the entries.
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
  public class SkinInfoResponse : TAbstractBase, TBase
  {
    public string SkinId { get; set; }

    public List<string> Skills { get; set; }

    public SkinInfoResponse() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_skinId = false;
      bool isset_skills = false;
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
              SkinId = iprot.ReadString();
              isset_skinId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list each time, so nothing from an earlier read or a repeated field 2 is
                // merged in.
                Skills = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                // Exactly the header count of strings is read. A count of 0 gives an empty list
                // that still satisfies the check below.
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  string _elem0;
                  _elem0 = iprot.ReadString();
                  Skills.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
              // Set only after the list is fully read. A field 2 of another wire type is skipped
              // and leaves this false.
              isset_skills = true;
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
      if (!isset_skinId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skills)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkinInfoResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skinId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkinId);
      oprot.WriteFieldEnd();
      field.Name = "skills";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // Skills must be non-null here because its Count is read directly. If it is null, the
        // exception comes after field 1 has already been written.
        oprot.WriteListBegin(new TList(TType.String, Skills.Count));
        foreach (string _iter0 in Skills)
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
      StringBuilder __sb = new StringBuilder("SkinInfoResponse(");
      __sb.Append("SkinId: ");
      __sb.Append(SkinId);
      __sb.Append(",Skills: ");
      // Prints the list's type name, not the skill ids.
      __sb.Append(Skills);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
