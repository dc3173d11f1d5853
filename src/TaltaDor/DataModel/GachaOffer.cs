/*
 * Describes an offer with required IDs GachaOfferId (field 1) and GachaId (field 2), a required
 * enum StartItem (field 4, sent as I32), and an optional NextOfferId (field 3). Presence of the
 * optional field is tracked through the __isset struct, which the NextOfferId setter updates. Read
 * throws when any required field is missing. Write always emits fields 1, 2 and 4, and emits field
 * 3 only when it was assigned a non-null value.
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
  public class GachaOffer : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing store for NextOfferId, so that the setter can record each assignment in __isset.
    /// </summary>
    private string _nextOfferId;

    public string GachaOfferId { get; set; }

    public string GachaId { get; set; }

    public string NextOfferId
    {
      get
      {
        return _nextOfferId;
      }
      set
      {
        // Any assignment marks the field as set, including an assignment of null. Nothing in this
        // class clears the flag again.
        __isset.nextOfferId = true;
        this._nextOfferId = value;
      }
    }

    public FirstGachaOffer StartItem { get; set; }


    /// <summary>
    /// Records which optional fields have been assigned. Only nextOfferId is tracked.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool nextOfferId;
    }

    public GachaOffer() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_gachaOfferId = false;
      bool isset_gachaId = false;
      bool isset_startItem = false;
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
              GachaOfferId = iprot.ReadString();
              isset_gachaOfferId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GachaId = iprot.ReadString();
              isset_gachaId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              // Assigned through the property so that the isset flag turns on. No local required
              // flag is kept because field 3 may legitimately be absent. If it is absent, the
              // earlier value and flag stay as they were.
              NextOfferId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The enum cast accepts any int from the wire without checking that FirstGachaOffer
              // defines it.
              StartItem = (FirstGachaOffer)iprot.ReadI32();
              isset_startItem = true;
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
      // Fields 1, 2 and 4 are required, and any of them missing raises INVALID_DATA after the
      // whole struct has been read.
      if (!isset_gachaOfferId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gachaId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_startItem)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GachaOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gachaOfferId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GachaOfferId);
      oprot.WriteFieldEnd();
      field.Name = "gachaId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GachaId);
      oprot.WriteFieldEnd();
      // Both conditions must hold. For example, NextOfferId = null sets the flag but still omits
      // field 3, and a value that was never assigned is omitted as well.
      if (NextOfferId != null && __isset.nextOfferId) {
        field.Name = "nextOfferId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NextOfferId);
        oprot.WriteFieldEnd();
      }
      field.Name = "startItem";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // The enum is written as its underlying int, which is the value Read casts back.
      oprot.WriteI32((int)StartItem);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GachaOffer(");
      __sb.Append("GachaOfferId: ");
      __sb.Append(GachaOfferId);
      __sb.Append(",GachaId: ");
      __sb.Append(GachaId);
      __sb.Append(",NextOfferId: ");
      __sb.Append(NextOfferId);
      __sb.Append(",StartItem: ");
      __sb.Append(StartItem);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
