/*
 * A request to spin a premium gacha, carrying a PremiumGachaType and an offer id, both required,
 * over Thrift. The enum travels as its underlying 32-bit integer. Write casts it to int and Read
 * casts the integer back, so any value is accepted, whether or not it has a name. Read throws
 * after the struct ends if either field is missing or arrived with the wrong wire type.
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
  public class SpinPremiumGacha : TAbstractBase, TBase
  {
    public PremiumGachaType GachaType { get; set; }

    public string OfferId { get; set; }

    public SpinPremiumGacha() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_gachaType = false;
      bool isset_offerId = false;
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
              // A C# enum cast does not check the value, so an integer with no matching member is
              // stored unchanged.
              GachaType = (PremiumGachaType)iprot.ReadI32();
              isset_gachaType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OfferId = iprot.ReadString();
              isset_offerId = true;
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
      if (!isset_gachaType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_offerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SpinPremiumGacha");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gachaType";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The enum goes out as a plain I32, which is exactly what Read expects for field 1.
      oprot.WriteI32((int)GachaType);
      oprot.WriteFieldEnd();
      field.Name = "offerId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(OfferId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// GachaType prints as its member name, or as its number when no member matches.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SpinPremiumGacha(");
      __sb.Append("GachaType: ");
      __sb.Append(GachaType);
      __sb.Append(",OfferId: ");
      __sb.Append(OfferId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
