/*
 * Reports a prestige result. Success (ID 1) is a required bool, UpdateCharacter (ID 2) is an
 * optional CharacterState struct and Error (ID 3) is an optional string. The optional setters
 * record their presence in __isset, and Write emits each optional field only when its flag is set
 * and its value is non-null. Read demands only Success, and a missing UpdateCharacter or Error
 * leaves that property and its flag as they were.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Profile;

namespace TaltaDor.Prestige
{
  [Serializable]
  public class PrestigeResponse : TAbstractBase, TBase
  {
    private CharacterState _updateCharacter;
    private string _error;

    /// <summary>
    /// These flags are public. Clearing one stops Write from sending that field even when its
    /// property is non-null.
    /// </summary>
    public Isset __isset;

    public bool Success { get; set; }

    public CharacterState UpdateCharacter
    {
      get {
        return _updateCharacter;
      }
      set {
        // Assigning null still raises the flag; the null check in Write keeps the field off the
        // wire.
        __isset.updateCharacter = true;
        this._updateCharacter = value;
      }
    }

    public string Error
    {
      get {
        return _error;
      }
      set {
        __isset.error = true;
        this._error = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool updateCharacter;
      public bool error;
    }

    public PrestigeResponse() {
    }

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
              // A new CharacterState is assigned before reading, so the nested fields land in a
              // fresh object, not in one held from before.
              UpdateCharacter = new CharacterState();
              UpdateCharacter.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Error = iprot.ReadString();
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
      // Only Success is checked, so a reply carrying neither UpdateCharacter nor Error is
      // accepted.
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrestigeResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // Both conditions must hold. For example, Success true with UpdateCharacter set and Error
      // never assigned writes fields 1 and 2 only.
      if (UpdateCharacter != null && __isset.updateCharacter) {
        field.Name = "updateCharacter";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        UpdateCharacter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Error != null && __isset.error) {
        field.Name = "error";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PrestigeResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",UpdateCharacter: ");
      // A null UpdateCharacter or Error appends nothing, leaving just its label.
      __sb.Append(UpdateCharacter);
      __sb.Append(",Error: ");
      __sb.Append(Error);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
