/*
 * Pairs a currency id with an integer amount and reads or writes that pair as a Thrift struct.
 * Both fields are required, so Read throws INVALID_DATA if either is missing or arrives with the
 * wrong wire type, and Write always emits both. Profile keeps these in its currency map, keyed by
 * string.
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
  public class CurrencyValue : TAbstractBase, TBase
  {
    public string CurrencyId { get; set; }

    /// <summary>
    /// Sent as i32 field 2; neither Read nor Write checks the range, so negative amounts pass
    /// through unchanged.
    /// </summary>
    public int Amount { get; set; }

    public CurrencyValue() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_currencyId = false;
      bool isset_amount = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields may arrive in any order. A known id with a wrong wire type is skipped, which
        // leaves its local flag false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              CurrencyId = iprot.ReadString();
              isset_currencyId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Amount = iprot.ReadI32();
              isset_amount = true;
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
      // Both checks run after ReadStructEnd, so the whole struct is consumed even when it is
      // rejected.
      if (!isset_currencyId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_amount)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CurrencyValue");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "currencyId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CurrencyId);
      oprot.WriteFieldEnd();
      field.Name = "amount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Amount);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CurrencyValue(");
      __sb.Append("CurrencyId: ");
      __sb.Append(CurrencyId);
      __sb.Append(",Amount: ");
      __sb.Append(Amount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
