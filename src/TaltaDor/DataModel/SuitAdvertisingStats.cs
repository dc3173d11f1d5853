/*
 * Holds one required integer, MaxDuplicateSkins, and moves it over the Thrift protocol as field 1
 * of type I32. Read fails with INVALID_DATA if that field never arrives with the right type, and
 * Write always sends it.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class SuitAdvertisingStats : TAbstractBase, TBase
  {
    public int MaxDuplicateSkins { get; set; }

    public SuitAdvertisingStats() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_maxDuplicateSkins = false;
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
            if (field.Type == TType.I32) {
              // The value is stored as read, with no range check, so negative numbers pass
              // through.
              MaxDuplicateSkins = iprot.ReadI32();
              isset_maxDuplicateSkins = true;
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
      // Because int defaults to 0, this flag, not the property, is what tells a missing field
      // apart from a 0 that was actually sent.
      if (!isset_maxDuplicateSkins)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SuitAdvertisingStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "maxDuplicateSkins";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Write has no flag to consult, so an instance whose property was never assigned sends 0.
      oprot.WriteI32(MaxDuplicateSkins);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SuitAdvertisingStats(");
      __sb.Append("MaxDuplicateSkins: ");
      __sb.Append(MaxDuplicateSkins);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
