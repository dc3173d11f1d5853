/*
 * Holds one currency's definition (id, starting amount, recharge period, optional cap, creation
 * time and optional retirement time) and moves it to and from a Thrift protocol stream. Read fills
 * the properties field by field and throws if any of the four required fields is missing. Write
 * always emits those four, and emits max and retired only when their Isset flags are true. Only
 * the Max and Retired setters set those flags, so both Read and ordinary assignment mark them. The
 * display members build translation keys and atlas sprite references from CurrencyId and the
 * platform name that PlatformCode works out on each call.
 */
using Thrift;
using System;
using System.Text;
using Thrift.Protocol;
using UnityEngine;

namespace TaltaDor.DataModel
{
[Serializable]
  public class Currency : TAbstractBase, TBase {
    /// <summary>
    /// Backing store for Max; it reads 0 until assigned, so only __isset.max tells an explicit 0
    /// from no value.
    /// </summary>
    private int _max;
    private long _retired;

    /// <summary>
    /// Flags for the optional fields, consulted by Write; clearing one by hand drops that field
    /// from output while its stored value stays.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// These are substrings, not whole ids: isUpgradeItem matches any CurrencyId containing either
    /// one, e.g. "prestige_stone_2".
    /// </summary>
    private readonly string PrestigeStoneIdKey = "prestige";
    private readonly string TranscendCubeIdKey = "transcend";
    private readonly string UpgradeItemAtlasPath = "Assets/Asset Bundles/UpgradeItems/UpgradeItemAtlas.prefab";

    /* Instantiate a Currency object with no arguments passed
     */
    public Currency() {
    }

    /* Instantiate a Currency object with the following values already populated
     *  1 currencyId  -> CurrencyId
     *  2 initial  -> Initial
     *  3 rechargePeriod  -> RechargePeriod
     *  5 created  -> Created
     */
    public Currency(string currencyId, int initial, int rechargePeriod, long created)
      : this()  {
      // Only the four fields Read requires are set here; Max and Retired stay unflagged, so Write
      // omits them.
      this.CurrencyId = currencyId;
      this.Initial = initial;
      this.RechargePeriod = rechargePeriod;
      this.Created = created;
    }

    public string name
    {
      get
      {
        string stringDef;
        // The platform-specific key is tried first. With CurrencyId "gold" and PlatformCode "x",
        // "currency_gold_x_name" is looked up, and "currency_gold_name" is used only if that
        // fails.
        if (PerSceneSingleton<TranslateScene>.Instance.TryGet(string.Format("currency_{0}_{1}_name", CurrencyId, this.PlatformCode), out stringDef))
          return stringDef;
        else
          return PerSceneSingleton<TranslateScene>.Instance.Get("currency_" + CurrencyId + "_name", null);
      }
    }

    public bool isUpgradeItem
    {
        get
        {
            // Contains is case-sensitive, and the check runs on every call to Icon and BigIcon.
            return CurrencyId.Contains(this.PrestigeStoneIdKey) || CurrencyId.Contains(this.TranscendCubeIdKey);
        }

    }

    public UISpriteProxy.SpriteId Icon
    {
      get
      {
        // The match is exact and case-sensitive; only the id equal to DataModelConstants.Asc gets
        // a platform-suffixed sprite name.
        switch(CurrencyId)
        {
            case DataModelConstants.Asc:
                return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = string.Format("currency_{0}_{1}", CurrencyId.ToLower(), PlatformCode) };
            default:
            {
                if (isUpgradeItem)
                    return new UISpriteProxy.SpriteId { assetName = UpgradeItemAtlasPath, spriteName = CurrencyId };
                // Other currencies use the lowercased id, e.g. "Gold" gives sprite "currency_gold"
                // in the core atlas.
                return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = string.Format("currency_{0}", CurrencyId.ToLower())};
            }
        }
      }
    }

    public UISpriteProxy.SpriteId BigIcon
    {
        get
        {
            // Upgrade items use the id unchanged as the sprite name in their own atlas. Every
            // other id gets a lowercased, platform-suffixed "_big" sprite, e.g.
            // "currency_gold_x_big".
            if (isUpgradeItem)
                return new UISpriteProxy.SpriteId { assetName = UpgradeItemAtlasPath, spriteName = CurrencyId };
            return new UISpriteProxy.SpriteId { assetName = "Assets/Asset Bundles/Store/Currency/Currency Atlas google.prefab", spriteName = string.Format("currency_{0}_{1}_big", CurrencyId.ToLower(), PlatformCode) };
        }
    }

    public static UISpriteProxy.SpriteId DefaultIcon
    {
        get
        {
            return new UISpriteProxy.SpriteId { assetName = "Assets/GameCore/Graphics/Core Atlas/Core Atlas.prefab", spriteName = "currency_default" };
        }
    }

    public string PlatformCode
    {
      get
      {
        // This is evaluated on each access, so name, Icon and BigIcon follow whatever platform
        // Gestalt reports at call time.
        Gestalt.Platform currentPlatform = Gestalt.GuessCurrentPlatform();
        return currentPlatform.ToString().ToLower();
      }
    }

    public string CurrencyId { get; set; }

    public int Initial { get; set; }

    public int RechargePeriod { get; set; }

    public int Max
    {
      get
      {
        return this._max;
      }
      set
      {
        // Setting the flag makes Write emit field 4 even when the value is 0.
        this.__isset.max = true;
        this._max = value;
      }
    }

    public long Created { get; set; }

    public long Retired
    {
      get
      {
        return this._retired;
      }
      set
      {
        this.__isset.retired = true;
        this._retired = value;
      }
    }


[Serializable]
    public struct Isset {
      public bool max;
      public bool retired;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // These local flags track required fields 1, 2, 3 and 5. They are checked only after the
      // stop marker, so the order of fields in the stream does not matter.
      bool isset_currencyId = false;
      bool isset_initial = false;
      bool isset_rechargePeriod = false;
      bool isset_created = false;
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID with an unexpected wire type is skipped rather than rejected; for a required
        // field that leaves its flag false, and the checks below then throw.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              this.CurrencyId = iprot.ReadString();
              isset_currencyId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              this.Initial = iprot.ReadI32();
              isset_initial = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              this.RechargePeriod = iprot.ReadI32();
              isset_rechargePeriod = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // Assigning through the property also sets __isset.max, so a value that was read is
              // written back out by Write.
              this.Max = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              this.Created = iprot.ReadI64();
              isset_created = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              this.Retired = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so records with extra fields still load.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after the whole struct is consumed, so the stream is already past it and
      // any properties read so far stay assigned when the exception is thrown.
      if (!isset_currencyId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_initial)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rechargePeriod)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_created)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Currency");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "currencyId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CurrencyId);
      oprot.WriteFieldEnd();
      field.Name = "initial";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Initial);
      oprot.WriteFieldEnd();
      field.Name = "rechargePeriod";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RechargePeriod);
      oprot.WriteFieldEnd();
      // Optional fields go out only when flagged, and in ID order between the required ones.
      if (__isset.max) {
        field.Name = "max";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Max);
        oprot.WriteFieldEnd();
      }
      field.Name = "created";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Created);
      oprot.WriteFieldEnd();
      if (__isset.retired) {
        field.Name = "retired";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Retired);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list; Read's loop breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Max and Retired are printed even when unset, showing 0.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Currency(");
      __sb.Append("CurrencyId: ");
      __sb.Append(this.CurrencyId);
      __sb.Append(",Initial: ");
      __sb.Append(this.Initial);
      __sb.Append(",RechargePeriod: ");
      __sb.Append(this.RechargePeriod);
      __sb.Append(",Max: ");
      __sb.Append(this.Max);
      __sb.Append(",Created: ");
      __sb.Append(this.Created);
      __sb.Append(",Retired: ");
      __sb.Append(this.Retired);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
