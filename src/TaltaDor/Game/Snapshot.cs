/*
 * Carries a required list of Entity values. Read builds a new list from field 1, filling each
 * element through Entity.Read in stream order, and throws INVALID_DATA if the list never arrives.
 * Write sends the list's count and then each element.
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
  public class Snapshot : TAbstractBase, TBase
  {
    public List<Entity> Entities { get; set; }

    public Snapshot() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_entities = false;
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
            if (field.Type == TType.List) {
              {
                // A new list is created for each occurrence of field 1, so a repeated field
                // replaces the earlier entities instead of appending to them.
                Entities = new List<Entity>();
                TList _list3 = iprot.ReadListBegin();
                // The loop runs for the count given in the list header; a count of 0 gives an
                // empty list, and isset_entities is still set.
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  Entity _elem5 = null;
                  _elem5 = new Entity();
                  _elem5.Read(iprot);
                  Entities.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
              isset_entities = true;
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
      if (!isset_entities)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Snapshot");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "entities";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Entities must be non-null here. The header carries the element type Struct and
        // Entities.Count; for example, 3 entities give a header of (Struct, 3) followed by three
        // element structs.
        oprot.WriteListBegin(new TList(TType.Struct, Entities.Count));
        foreach (Entity _iter11 in Entities)
        {
          _iter11.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Snapshot(");
      __sb.Append("Entities: ");
      __sb.Append(Entities);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
