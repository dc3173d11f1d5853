/*
 * Carries the reply to a skill-level purchase as a Thrift struct: a required success flag at id 1
 * and an optional character struct at id 2. Read walks the incoming fields until the Stop marker
 * and dispatches on field id and wire type. Write emits the fields in id order. The two meet
 * through the __isset flag: the Character setter raises it, and Write checks it before sending
 * field 2.
 */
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
  public class PurchaseCharacterSkillLevelResponse : TAbstractBase, TBase
  {
    private CharacterState _character;

    /// <summary>
    /// Presence flags for optional fields. Only the property setter raises them, and nothing in
    /// this class clears them.
    /// </summary>
    public Isset __isset;

    public bool Success { get; set; }

    public CharacterState Character
    {
      get {
        return _character;
      }
      set {
        __isset.character = true;
        this._character = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character;
    }

    public PurchaseCharacterSkillLevelResponse() {
    }

    /// <summary>
    /// Fields may arrive in any order. An unknown id, or a known id with an unexpected wire type,
    /// is skipped rather than failing, so a stream carrying extra fields still parses.
    /// </summary>
    public void Read (TProtocol iprot)
    {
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
            if (field.Type == TType.Struct) {
              // The new CharacterState goes through the setter before its own Read runs, so the
              // field is marked present even if the nested read then throws.
              Character = new CharacterState();
              Character.Read(iprot);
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
      // Success is required. A stream with no bool at field 1 fails here, and only after the whole
      // struct has been consumed.
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseCharacterSkillLevelResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // Field 2 is written only when it was assigned and is non-null. Assigning null through the
      // setter raises the flag, but the null check still leaves the field out.
      if (Character != null && __isset.character) {
        field.Name = "character";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Character.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PurchaseCharacterSkillLevelResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",Character: ");
      // A null Character appends nothing, leaving an empty value before the closing parenthesis.
      __sb.Append(Character);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
