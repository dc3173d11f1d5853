/*
 * Carries the id of a selected entity as a required 16-bit field. Read keeps only an I16 with ID 1
 * and throws INVALID_DATA if it is absent. Write always sends EntityId, so a value of 0 is sent as
 * is rather than treated as unset.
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
  public class PlayerSelectEntity : TAbstractBase, TBase
  {
    /// <summary>
    /// The range is that of short, from -32768 to 32767; PlayerSkill uses the same type for its
    /// EntityId.
    /// </summary>
    public short EntityId { get; set; }

    public PlayerSelectEntity() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_entityId = false;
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Example: a struct holding only a field 2 of type I16 has that field skipped, so this check
      // throws.
      if (!isset_entityId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerSelectEntity");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "entityId";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(EntityId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerSelectEntity(");
      __sb.Append("EntityId: ");
      __sb.Append(EntityId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
