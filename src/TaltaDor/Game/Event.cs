/*
 * A game event about one entity, carried over Thrift. It has a required 16-bit entity id and
 * EventType, plus six optional fields whose presence is tracked in __isset: skin id, owner id,
 * stamina, max stamina, Position and skill id. Read checks the required fields through locals
 * after the struct ends, and fills the optional ones through setters that raise their flags. Write
 * emits optional fields only when flagged, and reference-typed ones only when also non-null, all
 * in ID order. The field IDs differ from Entity's: here owner id is 4 and Position is 7.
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
  public class Event : TAbstractBase, TBase
  {
    private string _skinId;
    private string _ownerId;
    private int _stamina;
    private int _maxStamina;
    private Position _position;
    private string _skillId;

    public short EntityId { get; set; }

    /// <summary>
    /// An enum that travels as an I32. Any integer read is cast without checking, so the value may
    /// match no EventType member.
    /// </summary>
    public EventType Type { get; set; }

    public string SkinId
    {
      get
      {
        return _skinId;
      }
      set
      {
        __isset.skinId = true;
        this._skinId = value;
      }
    }

    public string OwnerId
    {
      get
      {
        return _ownerId;
      }
      set
      {
        __isset.ownerId = true;
        this._ownerId = value;
      }
    }

    public int Stamina
    {
      get
      {
        return _stamina;
      }
      set
      {
        __isset.stamina = true;
        this._stamina = value;
      }
    }

    public int MaxStamina
    {
      get
      {
        return _maxStamina;
      }
      set
      {
        __isset.maxStamina = true;
        this._maxStamina = value;
      }
    }

    public Position Position
    {
      get
      {
        return _position;
      }
      set
      {
        __isset.position = true;
        this._position = value;
      }
    }

    public string SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }


    /// <summary>
    /// One flag per optional field. Setting a property, or reading it from the stream, raises its
    /// flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool skinId;
      public bool ownerId;
      public bool stamina;
      public bool maxStamina;
      public bool position;
      public bool skillId;
    }

    public Event() {
    }

    /// <summary>
    /// The stream must be at the start of this struct. Fields may come in any order, a repeated ID
    /// keeps the last value, and unknown IDs are skipped.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_entityId = false;
      bool isset_type = false;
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
            if (field.Type == TType.I32) {
              // Reads the enum as its 32-bit value. A field 2 of any other wire type is skipped,
              // which makes the required check throw.
              Type = (EventType)iprot.ReadI32();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              SkinId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              OwnerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Stamina = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              MaxStamina = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // A new Position is built for each field 7 occurrence, and its own Read consumes the
              // nested struct.
              Position = new Position();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              SkillId = iprot.ReadString();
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
      // Only EntityId and Type are required. An event carrying just those two fields parses with
      // every optional property left at its default and its flag false.
      if (!isset_entityId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both required fields are always written first. The optional fields follow, each guarded by
    /// its flag, so an event whose optional fields were never assigned puts only fields 1 and 2 on
    /// the wire.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Event");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "entityId";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(EntityId);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (SkinId != null && __isset.skinId) {
        field.Name = "skinId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkinId);
        oprot.WriteFieldEnd();
      }
      if (OwnerId != null && __isset.ownerId) {
        field.Name = "ownerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OwnerId);
        oprot.WriteFieldEnd();
      }
      // Because an int has no null, only the flag guards this field. The same holds for MaxStamina
      // below.
      if (__isset.stamina) {
        field.Name = "stamina";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stamina);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxStamina) {
        field.Name = "maxStamina";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxStamina);
        oprot.WriteFieldEnd();
      }
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // SkillId is the last optional field, and the stop marker after it ends the receiver's read
      // loop.
      if (SkillId != null && __isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Type prints as its member name, or as its number when unnamed. Null strings and a null
    /// Position append nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Event(");
      __sb.Append("EntityId: ");
      __sb.Append(EntityId);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",SkinId: ");
      __sb.Append(SkinId);
      __sb.Append(",OwnerId: ");
      __sb.Append(OwnerId);
      __sb.Append(",Stamina: ");
      __sb.Append(Stamina);
      __sb.Append(",MaxStamina: ");
      __sb.Append(MaxStamina);
      __sb.Append(",Position: ");
      __sb.Append(Position);
      __sb.Append(",SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
