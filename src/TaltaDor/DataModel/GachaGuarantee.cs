/*
 * Carries two parallel lists, RewardType values of an enum type and RewardValue integers, as
 * Thrift list fields 1 and 2 of I32 elements. Read builds each list from its header count and
 * throws if either field is missing. Write emits both lists with their current Count. The two
 * lists are read and written independently, and their lengths are never compared with each other.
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
  public class GachaGuarantee : TAbstractBase, TBase
  {
    public List<RewardType> RewardType { get; set; }

    public List<int> RewardValue { get; set; }

    public GachaGuarantee() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_rewardType = false;
      bool isset_rewardValue = false;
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
          // Only a List-typed field with ID 1 is read here. Any other type is skipped and leaves
          // isset_rewardType false.
          case 1:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any previous one, so if field 1 appears twice, only the
                // elements of the last occurrence are kept.
                RewardType = new List<RewardType>();
                TList _list0 = iprot.ReadListBegin();
                // The loop runs exactly the count from the list header. For example, a header of
                // count 3 reads three I32 values and then ReadListEnd.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  RewardType _elem2 = 0;
                  // The enum cast does not validate, so an integer that no RewardType member names
                  // is still stored as it is.
                  _elem2 = (RewardType)iprot.ReadI32();
                  RewardType.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_rewardType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Built the same way as the RewardType list, but the elements stay plain ints.
                RewardValue = new List<int>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  int _elem5 = 0;
                  _elem5 = iprot.ReadI32();
                  RewardValue.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
              isset_rewardValue = true;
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
      // Both lists are required, and a missing one raises INVALID_DATA. An empty list of count 0
      // counts as present.
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GachaGuarantee");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "rewardType";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // RewardType.Count is read here, so the list must be non-null before Write is called. Each
        // element is converted back to its int value.
        oprot.WriteListBegin(new TList(TType.I32, RewardType.Count));
        foreach (RewardType _iter10 in RewardType)
        {
          oprot.WriteI32((int)_iter10);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "rewardValue";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // RewardValue must also be non-null, and its Count becomes the header count for this list.
        oprot.WriteListBegin(new TList(TType.I32, RewardValue.Count));
        foreach (int _iter11 in RewardValue)
        {
          oprot.WriteI32(_iter11);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GachaGuarantee(");
      __sb.Append("RewardType: ");
      // Appending a List calls its ToString, which for List<T> prints the type name rather than
      // the elements.
      __sb.Append(RewardType);
      __sb.Append(",RewardValue: ");
      __sb.Append(RewardValue);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
