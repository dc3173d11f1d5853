/*
 * A game entity as carried over Thrift. It has a required 16-bit id and skin id, plus an optional
 * owner id, Position, stamina and max stamina. Each optional setter raises a flag in __isset.
 * Write emits an optional field only when its flag is set, and reference-typed fields must also be
 * non-null. Read requires fields 1 and 2 and throws after the struct ends if either is missing.
 * Position is parsed by its own Read, so its errors surface from here.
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
  public class Entity : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing stores for the optional properties, so each setter can record presence.
    /// </summary>
    private string _ownerId;
    private Position _position;
    private int _stamina;
    private int _maxStamina;

    /// <summary>
    /// Travels as an I16, so the value must fit a short on the sending side.
    /// </summary>
    public short Id { get; set; }

    public string SkinId { get; set; }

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

    /// <summary>
    /// An int can never be null, so the flag is the only sign of presence. A stamina of 0 that was
    /// assigned explicitly is still written.
    /// </summary>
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


    /// <summary>
    /// One flag per optional field. Required fields are tracked by locals in Read instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ownerId;
      public bool position;
      public bool stamina;
      public bool maxStamina;
    }

    public Entity() {
    }

    /// <summary>
    /// Reading into a used instance overwrites only the fields present in the stream. Flags raised
    /// earlier stay set even when a field is absent this time.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_skinId = false;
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
              Id = iprot.ReadI16();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SkinId = iprot.ReadString();
              isset_skinId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              OwnerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A new Position is built for each field 4 occurrence, and its own Read consumes the
              // nested struct through its stop marker.
              Position = new Position();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // The setter raises __isset.stamina, so a stamina that was received will be written
              // out again by Write.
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skinId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Entity");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Id);
      oprot.WriteFieldEnd();
      field.Name = "skinId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkinId);
      oprot.WriteFieldEnd();
      if (OwnerId != null && __isset.ownerId) {
        field.Name = "ownerId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OwnerId);
        oprot.WriteFieldEnd();
      }
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields depend on the flag alone. Reference fields above also need a non-null
      // check.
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Stamina and MaxStamina print as 0 when never set, because the dump does not consult the
    /// flags.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Entity(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",SkinId: ");
      __sb.Append(SkinId);
      __sb.Append(",OwnerId: ");
      __sb.Append(OwnerId);
      __sb.Append(",Position: ");
      __sb.Append(Position);
      __sb.Append(",Stamina: ");
      __sb.Append(Stamina);
      __sb.Append(",MaxStamina: ");
      __sb.Append(MaxStamina);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
