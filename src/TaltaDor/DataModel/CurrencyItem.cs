/*
 * Holds a currency item record (its own id, the id of the currency it belongs to, a creation time
 * and an optional retirement time) and moves it to and from a Thrift protocol stream. Read
 * requires fields 1 to 3 and throws after the struct if any is missing. Write always emits those
 * three, and emits retired only when __isset.retired is true, which only the Retired setter sets.
 * The display members derive translation keys and core-atlas sprite names from CurrencyItemId, not
 * CurrencyId, plus the platform name from PlatformCode.
 */
using Thrift;
using System;
using System.Text;
using Thrift.Protocol;
using UnityEngine;

namespace TaltaDor.DataModel
{
[Serializable]
  public class CurrencyItem : TAbstractBase, TBase {
    /// <summary>
    /// Backing store for Retired; it reads 0 until assigned.
    /// </summary>
    private long _retired;

    /// <summary>
    /// Write consults this flag to decide whether field 4 is sent.
    /// </summary>
    public Isset __isset;

    /* Instantiate a CurrencyItem object with no arguments passed
     */
    public CurrencyItem() {
    }

    /* Instantiate a CurrencyItem object with the following values already populated
     *  1 currencyItemId  -> CurrencyItemId
     *  2 currencyId  -> CurrencyId
     *  3 created  -> Created
     */
    public CurrencyItem(string currencyItemId, string currencyId, long created)
      : this()  {
      // The three required fields are set; Retired stays unflagged, so Write omits it.
      this.CurrencyItemId = currencyItemId;
      this.CurrencyId = currencyId;
      this.Created = created;
    }

    public string name
    {
      get
      {
        string stringDef;
        // With CurrencyItemId "gem" and PlatformCode "x", "currencyItem_gem_x_name" is tried
        // first, then "currencyItem_gem_name".
        if (PerSceneSingleton<TranslateScene>.Instance.TryGet(string.Format("currencyItem_{0}_{1}_name", CurrencyItemId, this.PlatformCode), out stringDef))
          return stringDef;
        else
          return PerSceneSingleton<TranslateScene>.Instance.Get("currencyItem_" + CurrencyItemId + "_name", null);
      }
    }

    public UISpriteProxy.SpriteId Icon
    {
      get
      {
        // This switches on CurrencyItemId, not CurrencyId; only an exact, case-sensitive match
        // with DataModelConstants.Asc adds the platform suffix.
        switch(CurrencyItemId)
        {
        case DataModelConstants.Asc:
          return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = string.Format("currencyItem_{0}_{1}", CurrencyItemId.ToLower(), PlatformCode) };
        default:
          // For example, "Gem" gives sprite "currencyItem_gem" in the core atlas.
          return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = string.Format("currencyItem_{0}", CurrencyItemId.ToLower())};
        }
      }
    }

    public static UISpriteProxy.SpriteId DefaultIcon
    {
      get
      {
        // This is the same atlas and sprite name that Currency.DefaultIcon returns.
        return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = "currency_default" };
      }
    }

    public string PlatformCode
    {
      get
      {
        // It is recomputed on every access, so name and Icon follow the platform reported at call
        // time.
        Gestalt.Platform currentPlatform = Gestalt.GuessCurrentPlatform();
        return currentPlatform.ToString().ToLower();
      }
    }

    public string CurrencyItemId { get; set; }

    public string CurrencyId { get; set; }

    public long Created { get; set; }

    public long Retired
    {
      get
      {
        return this._retired;
      }
      set
      {
        // Setting the flag makes Write emit field 4 even for a value of 0.
        this.__isset.retired = true;
        this._retired = value;
      }
    }


[Serializable]
    public struct Isset {
      public bool retired;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // These flags track required fields 1 to 3 and are checked only once the stop marker is
      // reached.
      bool isset_currencyItemId = false;
      bool isset_currencyId = false;
      bool isset_created = false;
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID with a mismatched wire type is skipped; for a required field this leads to
        // the exception below.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              this.CurrencyItemId = iprot.ReadString();
              isset_currencyItemId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              this.CurrencyId = iprot.ReadString();
              isset_currencyId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              this.Created = iprot.ReadI64();
              isset_created = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              // Going through the property sets __isset.retired, so a value that was read
              // round-trips through Write.
              this.Retired = iprot.ReadI64();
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
      // The struct is already fully consumed when these checks throw, and fields read before the
      // failure remain set.
      if (!isset_currencyItemId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_currencyId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_created)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CurrencyItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "currencyItemId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CurrencyItemId);
      oprot.WriteFieldEnd();
      field.Name = "currencyId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CurrencyId);
      oprot.WriteFieldEnd();
      field.Name = "created";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Created);
      oprot.WriteFieldEnd();
      // Retired is written only when flagged, after the three required fields.
      if (__isset.retired) {
        field.Name = "retired";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Retired);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Retired prints as 0 when it was never set.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CurrencyItem(");
      __sb.Append("CurrencyItemId: ");
      __sb.Append(this.CurrencyItemId);
      __sb.Append(",CurrencyId: ");
      __sb.Append(this.CurrencyId);
      __sb.Append(",Created: ");
      __sb.Append(this.Created);
      __sb.Append(",Retired: ");
      __sb.Append(this.Retired);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
