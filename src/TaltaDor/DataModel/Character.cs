/*
 * Holds one character definition that travels over Thrift, plus helpers that turn it into display
 * text, sprite IDs and currency lookups. Read fills the properties from a protocol stream and
 * Write emits them with field IDs 1 through 16. Fields 1 to 11 are required: Read throws
 * TProtocolException when any is missing, and Write writes them with no checks. Fields 12 to 16
 * are optional. Their setters raise a flag in __isset, and Write emits each one only when its flag
 * is set and, for reference types, the value is non-null. The helpers read CharacterId and
 * CharacterClass and depend on the TranslateManager singleton and Model.Instance being ready.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Common;


namespace TaltaDor.DataModel
{
  /// <summary>
  /// Implements TBase through Read and Write; the field IDs used in both must stay in step, or
  /// round trips lose or misplace data.
  /// </summary>
  [Serializable]
  public class Character : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the optional Thrift fields; assign them only through their properties,
    /// because writing the field directly skips the __isset flag and Write would then omit the
    /// value.
    /// </summary>
    private CharacterSize _characterSize;
    private CharacterType _characterType;
    private string _iconAsset;
    private Dictionary<DisplayedCharacterStat, double> _advertStats;
    private string _prestigeType;

    /// <summary>
    /// Public presence flags for the optional fields; clearing a flag here hides that field from
    /// Write even when its value is present.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Shared by PrestigeItemIcon and TranscendItemIcon, so both upgrade sprites resolve from the
    /// same atlas.
    /// </summary>
    private readonly string UpgradeItemAtlasPath = "Assets/Asset Bundles/UpgradeItems/UpgradeItemAtlas.prefab";

    public Character() {
    }

    /// <summary>
    /// Sets only the required fields; the optional ones keep their defaults with __isset all false,
    /// so Write leaves them out. The autoAttackSkills list is stored by reference, so later changes
    /// by the caller show through.
    /// </summary>
    public Character(string characterId, CharacterClass characterClass, double speed, double size, DamageAffinity affinity, int baseDamage, int baseStamina, List<string> autoAttackSkills, string dodgeSkill, int staminaRecharge, double knockbackResistance) : this() {
      this.CharacterId = characterId;
      this.CharacterClass = characterClass;
      this.Speed = speed;
      this.Size = size;
      this.Affinity = affinity;
      this.BaseDamage = baseDamage;
      this.BaseStamina = baseStamina;
      this.AutoAttackSkills = autoAttackSkills;
      this.DodgeSkill = dodgeSkill;
      this.StaminaRecharge = staminaRecharge;
      this.KnockbackResistance = knockbackResistance;
    }

    //add helper methods
    public string name 
    {
      // Builds the translation key by concatenation; for a nameId of "abc" the key is
      // "hero_abc_name".
      get { return Singleton<TranslateManager>.Instance.Get("hero_" + nameId + "_name"); }
    }

    public string nameId
    {
      // Derived from CharacterId through the FirstSubString extension, so it means something only
      // once the constructor or Read has set CharacterId; name uses it for its key.
      get { return CharacterId.FirstSubString('_'); }
    }

    public UISpriteProxy.SpriteId AffinityIcon
    {
      // The sprite name is the enum member's name from ToString, so atlas sprites must be named
      // exactly like the DamageAffinity members.
      get { return new UISpriteProxy.SpriteId { spriteName = Affinity.ToString(),
        assetName = "Assets/Asset Bundles/Hero Affinity/Hero Affinity Atlas.prefab" }; }
    }

    public UISpriteProxy.SpriteId ClassIcon
    {
      get { return ClassIconFor(CharacterClass); }
    }

    public UISpriteProxy.SpriteId PrestigeItemIcon
    {
      // The "prestige" prefix plus the class name matches the currency key in PrestigeItem, so the
      // icon and the item line up for the same class.
      get { return new UISpriteProxy.SpriteId { spriteName = "prestige" + CharacterClass.ToString(),
        assetName = UpgradeItemAtlasPath }; }
    }

    public UISpriteProxy.SpriteId TranscendItemIcon
    {
      // Mirrors PrestigeItemIcon with the "transcend" prefix; the key matches TranscendItem.
      get { return new UISpriteProxy.SpriteId { spriteName = "transcend" + CharacterClass.ToString(),
        assetName = UpgradeItemAtlasPath }; }
    }

    public Currency PrestigeItem
    {
      // The key "prestige" + class name must be present in Model.Instance.Currencies for this
      // lookup to find an entry.
      get { return Model.Instance.Currencies["prestige" + CharacterClass.ToString()]; }
    }

    public Currency TranscendItem
    {
      get { return Model.Instance.Currencies["transcend" + CharacterClass.ToString()]; }
    }

    /// <summary>
    /// Static so callers without a Character can still get a class badge; ClassIcon just delegates
    /// here with its own class.
    /// </summary>
    public static UISpriteProxy.SpriteId ClassIconFor(CharacterClass charClass)
    {
      return new UISpriteProxy.SpriteId { spriteName = charClass.ToString(),
        assetName = "Assets/Asset Bundles/Hero Classes/Hero Class Badge Atlas.prefab" };
    }

    public string ClassName
    {
      // Concatenating the enum inserts its member name, giving keys of the form "hero_class_" +
      // member name.
      get { return Singleton<TranslateManager>.Instance.Get("hero_class_" + CharacterClass); }
    }

    /// <summary>
    /// Required fields are plain auto-properties with no presence tracking; only Read checks that
    /// they arrived.
    /// </summary>
    public string CharacterId { get; set; }

    public CharacterClass CharacterClass { get; set; }

    public double Speed { get; set; }

    public double Size { get; set; }

    public DamageAffinity Affinity { get; set; }

    public int BaseDamage { get; set; }

    public int BaseStamina { get; set; }

    public List<string> AutoAttackSkills { get; set; }

    public string DodgeSkill { get; set; }

    public int StaminaRecharge { get; set; }

    public double KnockbackResistance { get; set; }

    /// <summary>
    /// Any assignment marks the field as set, even of the default value, so Write will then emit
    /// field 12.
    /// </summary>
    public CharacterSize CharacterSize
    {
      get {
        return _characterSize;
      }
      set {
        __isset.characterSize = true;
        this._characterSize = value;
      }
    }

    public CharacterType CharacterType
    {
      get {
        return _characterType;
      }
      set {
        __isset.characterType = true;
        this._characterType = value;
      }
    }

    public string IconAsset
    {
      get {
        return _iconAsset;
      }
      set {
        __isset.iconAsset = true;
        this._iconAsset = value;
      }
    }

    public Dictionary<DisplayedCharacterStat, double> AdvertStats
    {
      get {
        return _advertStats;
      }
      set {
        __isset.advertStats = true;
        this._advertStats = value;
      }
    }

    public string PrestigeType
    {
      get {
        return _prestigeType;
      }
      set {
        __isset.prestigeType = true;
        this._prestigeType = value;
      }
    }


    /// <summary>
    /// Value type whose flags all start false; Read sets them through the property setters, not
    /// directly.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool characterSize;
      public bool characterType;
      public bool iconAsset;
      public bool advertStats;
      public bool prestigeType;
    }

    /// <summary>
    /// Reads fields in whatever order the stream gives them until the Stop marker, then checks that
    /// every required field was seen. When a check fails, the object is left partly filled.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Local presence flags for the required fields; they cover only this call, so Read checks
      // the fields of one message and ignores earlier state.
      bool isset_characterId = false;
      bool isset_characterClass = false;
      bool isset_speed = false;
      bool isset_size = false;
      bool isset_affinity = false;
      bool isset_baseDamage = false;
      bool isset_baseStamina = false;
      bool isset_autoAttackSkills = false;
      bool isset_dodgeSkill = false;
      bool isset_staminaRecharge = false;
      bool isset_knockbackResistance = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop marks the end of the struct, the same marker Write ends with through
        // WriteFieldStop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // When the wire type does not match, the value is skipped and the flag stays false, so
            // a required field with the wrong type ends in the INVALID_DATA exception below.
            if (field.Type == TType.String) {
              CharacterId = iprot.ReadString();
              isset_characterId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CharacterClass = (CharacterClass)iprot.ReadI32();
              isset_characterClass = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Speed = iprot.ReadDouble();
              isset_speed = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Size = iprot.ReadDouble();
              isset_size = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Affinity = (DamageAffinity)iprot.ReadI32();
              isset_affinity = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              BaseDamage = iprot.ReadI32();
              isset_baseDamage = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              BaseStamina = iprot.ReadI32();
              isset_baseStamina = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so reading into a reused object does not
                // add to old skills.
                AutoAttackSkills = new List<string>();
                // The list header gives the element count; the loop reads exactly that many
                // strings.
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  AutoAttackSkills.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_autoAttackSkills = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              DodgeSkill = iprot.ReadString();
              isset_dodgeSkill = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              StaminaRecharge = iprot.ReadI32();
              isset_staminaRecharge = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              KnockbackResistance = iprot.ReadDouble();
              isset_knockbackResistance = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              // Goes through the property so __isset.characterSize is raised, which makes a later
              // Write send it back.
              CharacterSize = (CharacterSize)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              CharacterType = (CharacterType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              IconAsset = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Map) {
              {
                // Replaces any earlier map; keys are read as I32 and cast to the enum with no
                // range check.
                AdvertStats = new Dictionary<DisplayedCharacterStat, double>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  DisplayedCharacterStat _key5;
                  double _val6;
                  _key5 = (DisplayedCharacterStat)iprot.ReadI32();
                  _val6 = iprot.ReadDouble();
                  // Indexer assignment, so a key repeated in the stream keeps its last value and
                  // raises no error.
                  AdvertStats[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              PrestigeType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so data that carries extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes every field, whether it was read, skipped or unknown.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked only after the whole struct is consumed, so the stream sits past the struct even
      // when this throws.
      if (!isset_characterId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_characterClass)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_speed)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_size)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_affinity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_baseDamage)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_baseStamina)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_autoAttackSkills)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_dodgeSkill)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_staminaRecharge)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_knockbackResistance)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes the eleven required fields one after another, then each optional field that passes
    /// its presence check, then the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Character");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; each block overwrites Name, Type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "characterId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CharacterId);
      oprot.WriteFieldEnd();
      field.Name = "characterClass";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)CharacterClass);
      oprot.WriteFieldEnd();
      field.Name = "speed";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Speed);
      oprot.WriteFieldEnd();
      field.Name = "size";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Size);
      oprot.WriteFieldEnd();
      field.Name = "affinity";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Affinity);
      oprot.WriteFieldEnd();
      field.Name = "baseDamage";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BaseDamage);
      oprot.WriteFieldEnd();
      field.Name = "baseStamina";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BaseStamina);
      oprot.WriteFieldEnd();
      field.Name = "autoAttackSkills";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the count taken from AutoAttackSkills.Count, so a null list
        // throws NullReferenceException here.
        oprot.WriteListBegin(new TList(TType.String, AutoAttackSkills.Count));
        foreach (string _iter7 in AutoAttackSkills)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "dodgeSkill";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DodgeSkill);
      oprot.WriteFieldEnd();
      field.Name = "staminaRecharge";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StaminaRecharge);
      oprot.WriteFieldEnd();
      field.Name = "knockbackResistance";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(KnockbackResistance);
      oprot.WriteFieldEnd();
      // Value-type optional fields cannot be null, so only the flag decides whether they are
      // written.
      if (__isset.characterSize) {
        field.Name = "characterSize";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CharacterSize);
        oprot.WriteFieldEnd();
      }
      if (__isset.characterType) {
        field.Name = "characterType";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CharacterType);
        oprot.WriteFieldEnd();
      }
      // Reference-type optional fields need both a non-null value and the flag; a set flag with a
      // null value writes nothing.
      if (IconAsset != null && __isset.iconAsset) {
        field.Name = "iconAsset";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconAsset);
        oprot.WriteFieldEnd();
      }
      if (AdvertStats != null && __isset.advertStats) {
        field.Name = "advertStats";
        field.Type = TType.Map;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys and double values, matching what Read casts and reads for
          // field 15.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, AdvertStats.Count));
          // Entries follow the Keys enumeration order; each key is looked up again to fetch its
          // value.
          foreach (DisplayedCharacterStat _iter8 in AdvertStats.Keys)
          {
            oprot.WriteI32((int)_iter8);
            oprot.WriteDouble(AdvertStats[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PrestigeType != null && __isset.prestigeType) {
        field.Name = "prestigeType";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrestigeType);
        oprot.WriteFieldEnd();
      }
      // Ends the field sequence; Read's loop stops when it meets this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every field, optional ones included whether set or not. AutoAttackSkills and
    /// AdvertStats are appended through their own ToString, which for List and Dictionary gives the
    /// type name, not the contents.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Character(");
      __sb.Append("CharacterId: ");
      __sb.Append(CharacterId);
      __sb.Append(",CharacterClass: ");
      __sb.Append(CharacterClass);
      __sb.Append(",Speed: ");
      __sb.Append(Speed);
      __sb.Append(",Size: ");
      __sb.Append(Size);
      __sb.Append(",Affinity: ");
      __sb.Append(Affinity);
      __sb.Append(",BaseDamage: ");
      __sb.Append(BaseDamage);
      __sb.Append(",BaseStamina: ");
      __sb.Append(BaseStamina);
      __sb.Append(",AutoAttackSkills: ");
      __sb.Append(AutoAttackSkills);
      __sb.Append(",DodgeSkill: ");
      __sb.Append(DodgeSkill);
      __sb.Append(",StaminaRecharge: ");
      __sb.Append(StaminaRecharge);
      __sb.Append(",KnockbackResistance: ");
      __sb.Append(KnockbackResistance);
      __sb.Append(",CharacterSize: ");
      __sb.Append(CharacterSize);
      __sb.Append(",CharacterType: ");
      __sb.Append(CharacterType);
      __sb.Append(",IconAsset: ");
      __sb.Append(IconAsset);
      __sb.Append(",AdvertStats: ");
      __sb.Append(AdvertStats);
      __sb.Append(",PrestigeType: ");
      __sb.Append(PrestigeType);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
