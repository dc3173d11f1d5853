/*
 * Holds the reply to a squad change as a Thrift struct: a required success flag and an optional
 * list of strings at id 2. Read accepts fields in any order and insists only on the flag. Write
 * always emits the flag, and emits the list only when the Squad setter was used with a non-null
 * list. The __isset.squad flag carries that choice from the setter to Write.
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
  public class SetSquadResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Reached only through Squad, so every assignment raises the presence flag.
    /// </summary>
    private List<string> _squad;

    public Isset __isset;

    public bool Success { get; set; }

    public List<string> Squad
    {
      get {
        return _squad;
      }
      set {
        __isset.squad = true;
        this._squad = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool squad;
    }

    public SetSquadResponse() {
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
            // Each list at field 2 replaces Squad with a new list, so a repeated field 2 keeps
            // only the last list's entries.
            if (field.Type == TType.List) {
              {
                Squad = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                // The loop reads exactly the header count. A count of 0 yields an empty list that
                // is still marked present.
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  string _elem0;
                  _elem0 = iprot.ReadString();
                  Squad.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 2 of another wire type is skipped and Squad keeps its previous value,
              // since the field is optional.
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
      TStruct struc = new TStruct("SetSquadResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "success";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Success);
      oprot.WriteFieldEnd();
      // An empty list is still written, as a header with count 0. Only a null or never-assigned
      // list is left out.
      if (Squad != null && __isset.squad) {
        field.Name = "squad";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes the element type and count before the entries, and the foreach below
          // throws if Squad changes while it runs.
          oprot.WriteListBegin(new TList(TType.String, Squad.Count));
          foreach (string _iter0 in Squad)
          {
            oprot.WriteString(_iter0);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SetSquadResponse(");
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",Squad: ");
      // Appending a List prints its type name rather than its entries.
      __sb.Append(Squad);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
