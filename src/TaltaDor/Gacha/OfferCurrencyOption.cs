/*
 * A price choice for an offer, made of a currency id, an integer cost and an optional sale string,
 * carried over Thrift. Read requires fields 1 and 2 and throws after the struct ends if either is
 * missing. Field 3 is optional and tracked by __isset.sale. Write emits the cost as a 32-bit
 * integer and adds the sale string only when it is flagged and non-null. PremiumGachaOffer reads
 * and writes this struct as its field 3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Gacha
{
  [Serializable]
  public class OfferCurrencyOption : TAbstractBase, TBase
  {
    private string _sale;

    public string CurrencyId { get; set; }

    /// <summary>
    /// Travels as an I32. A cost arriving under any other wire type is skipped, which leaves the
    /// field absent and makes Read throw.
    /// </summary>
    public int Cost { get; set; }

    /// <summary>
    /// The setter raises __isset.sale, which decides whether Write emits field 3.
    /// </summary>
    public string Sale
    {
      get
      {
        return _sale;
      }
      set
      {
        __isset.sale = true;
        this._sale = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool sale;
    }

    public OfferCurrencyOption() {
    }

    /// <summary>
    /// Since int defaults to 0, isset_cost is the only way to tell a missing cost from a cost of 0.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_currencyId = false;
      bool isset_cost = false;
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
            if (field.Type == TType.String) {
              CurrencyId = iprot.ReadString();
              isset_currencyId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Cost = iprot.ReadI32();
              isset_cost = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              // This field has no local flag, because assigning through the setter already marks
              // it present.
              Sale = iprot.ReadString();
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
      if (!isset_currencyId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_cost)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OfferCurrencyOption");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "currencyId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CurrencyId);
      oprot.WriteFieldEnd();
      field.Name = "cost";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Cost);
      oprot.WriteFieldEnd();
      // Both conditions must hold for the field to be written. An unset or null sale leaves field
      // 3 off the wire, and Read then leaves Sale null.
      if (Sale != null && __isset.sale) {
        field.Name = "sale";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sale);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Cost is appended as its decimal value, and a null Sale appends nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("OfferCurrencyOption(");
      __sb.Append("CurrencyId: ");
      __sb.Append(CurrencyId);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",Sale: ");
      __sb.Append(Sale);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
