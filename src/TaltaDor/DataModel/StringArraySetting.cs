/*
 * Wraps a single list of strings as a Thrift struct with one required field. Read rebuilds Value
 * from field 1 element by element and throws if the field never arrived with list type. Write
 * sends Value's count followed by each string in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class StringArraySetting : TAbstractBase, TBase
  {
    public List<string> Value { get; set; }

    public StringArraySetting() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_value = false;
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
                // A fresh list replaces any previous Value, so if field 1 repeats, only the last
                // list read is kept.
                Value = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                // The loop runs exactly the count given in the list header. A count of 0 yields an
                // empty but non-null list, which still passes the required check.
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  string _elem0;
                  _elem0 = iprot.ReadString();
                  Value.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
              isset_value = true;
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
      if (!isset_value)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StringArraySetting");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "value";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Value must be non-null because its Count is read for the header. For example, ["a","b"]
        // writes a header with element type String and count 2, then "a" and "b".
        oprot.WriteListBegin(new TList(TType.String, Value.Count));
        foreach (string _iter0 in Value)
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
      StringBuilder __sb = new StringBuilder("StringArraySetting(");
      __sb.Append("Value: ");
      __sb.Append(Value);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
