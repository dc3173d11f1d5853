/*
 * Reports the outcome of a character update as a Thrift struct: a required success flag and an
 * optional list of CharacterState structs at id 2. Read builds the list by creating each element
 * and letting it read itself from the same protocol. Write mirrors this by having each element
 * write itself. The Characters setter raises __isset.characters, which Write checks together with
 * a null test before sending the list.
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
  public class UpdateCharacterResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Reached only through Characters, so every assignment raises the flag.
    /// </summary>
    private List<CharacterState> _characters;

    public Isset __isset;

    public bool Success { get; set; }

    public List<CharacterState> Characters
    {
      get {
        return _characters;
      }
      set {
        __isset.characters = true;
        this._characters = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool characters;
    }

    public UpdateCharacterResponse() {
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
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one each time a list arrives at field 2.
                Characters = new List<CharacterState>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  CharacterState _elem0;
                  // Each element reads up to its own Stop marker, so the next iteration starts at
                  // the next element.
                  _elem0 = new CharacterState();
                  _elem0.Read(iprot);
                  Characters.Add(_elem0);
                }
                iprot.ReadListEnd();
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
      if (!isset_success)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpdateCharacterResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // An empty list is written as a header with count 0. Only a null or never-assigned list is
      // omitted.
      if (Characters != null && __isset.characters) {
        field.Name = "characters";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // Entries must be non-null, because each one is asked to write itself.
          oprot.WriteListBegin(new TList(TType.Struct, Characters.Count));
          foreach (CharacterState _iter0 in Characters)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UpdateCharacterResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",Characters: ");
      // Prints the list's type name, not the characters.
      __sb.Append(Characters);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
