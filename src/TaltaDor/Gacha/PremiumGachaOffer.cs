/*
 * A premium gacha offer: an offer id, a nested GeneralOfferDisplay and OfferCurrencyOption, an
 * optional next-offer id and an active flag, carried over Thrift. Read hands fields 2 and 3 to the
 * nested types' own Read, so their own required-field checks can throw from inside this one. Write
 * frames each nested struct with field begin and end markers and lets the nested Write fill in the
 * body. Fields 1, 2, 3 and 5 are required when reading, and field 4 is written only when flagged
 * and non-null.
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
  public class PremiumGachaOffer : TAbstractBase, TBase
  {
    private string _nextOfferId;

    public string OfferId { get; set; }

    /// <summary>
    /// Required; it is read and written through GeneralOfferDisplay's own Read and Write.
    /// </summary>
    public GeneralOfferDisplay Basics { get; set; }

    /// <summary>
    /// Required; it is read and written through OfferCurrencyOption's own Read and Write.
    /// </summary>
    public OfferCurrencyOption CcyOption { get; set; }

    /// <summary>
    /// The setter marks the id present, and that flag decides whether Write sends field 4.
    /// </summary>
    public string NextOfferId
    {
      get
      {
        return _nextOfferId;
      }
      set
      {
        __isset.nextOfferId = true;
        this._nextOfferId = value;
      }
    }

    /// <summary>
    /// A bool defaults to false, so isset_isActive is what separates a false value that was sent
    /// from a field that never arrived.
    /// </summary>
    public bool IsActive { get; set; }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool nextOfferId;
    }

    public PremiumGachaOffer() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_offerId = false;
      bool isset_basics = false;
      bool isset_ccyOption = false;
      bool isset_isActive = false;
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
              OfferId = iprot.ReadString();
              isset_offerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new instance is built each time, so a repeated field 2 replaces the old display
              // rather than merging into it. The nested Read consumes everything up to its own
              // stop marker.
              Basics = new GeneralOfferDisplay();
              Basics.Read(iprot);
              isset_basics = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              CcyOption = new OfferCurrencyOption();
              CcyOption.Read(iprot);
              isset_ccyOption = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // Optional; the setter records presence, so no local flag is kept.
              NextOfferId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              IsActive = iprot.ReadBool();
              isset_isActive = true;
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
      // These checks run only once the nested structs have passed their own checks, since any
      // exception from them leaves this method early.
      if (!isset_offerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_basics)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ccyOption)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_isActive)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PremiumGachaOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "offerId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(OfferId);
      oprot.WriteFieldEnd();
      field.Name = "basics";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Basics is dereferenced here, so it must be set before Write. The same applies to CcyOption
      // below.
      Basics.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "ccyOption";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      CcyOption.Write(oprot);
      oprot.WriteFieldEnd();
      // When absent, field 4 is simply left out, and the receiver keeps NextOfferId null.
      if (NextOfferId != null && __isset.nextOfferId) {
        field.Name = "nextOfferId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NextOfferId);
        oprot.WriteFieldEnd();
      }
      // Written after the optional field 4, so the fields go out in ID order. Read does not depend
      // on that order.
      field.Name = "isActive";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsActive);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The nested structs are appended through their own ToString, which puts their field dumps
    /// inside this one.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PremiumGachaOffer(");
      __sb.Append("OfferId: ");
      __sb.Append(OfferId);
      __sb.Append(",Basics: ");
      __sb.Append(Basics);
      __sb.Append(",CcyOption: ");
      __sb.Append(CcyOption);
      __sb.Append(",NextOfferId: ");
      __sb.Append(NextOfferId);
      __sb.Append(",IsActive: ");
      __sb.Append(IsActive);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
