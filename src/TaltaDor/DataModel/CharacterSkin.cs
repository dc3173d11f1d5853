using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  #if !UNITY_WINDOWS_PHONE
  [Serializable]
  #endif
  public class CharacterSkin : TAbstractBase, TBase
  {
    public string name {
            get {
                return Singleton<TranslateManager>.Instance.Get("hero_" + UnRankedSkinId + "_name", null);
            }
        }

        public string GameModelPath {
            get {
                return string.Format("Assets/Asset Bundles/{0}_in_game_model.prefab", ModelAsset);
            }
        }

        private string deBotString(string input) {
            int index = input.IndexOf("_bot");
            return index < 0 ? input : input.Remove(index, input.Length-index);
        }

        public string UnRankedSkinId {
            get {
                string rank = string.Format("_r{0}", Rarity.ToInt());
                return SkinId.Replace(rank, string.Empty);
            }
        }
        
        public string UnRankedCharacterId {
            get {
                string rank = string.Format("_r{0}", Rarity.ToInt());
                return CharacterId.Replace(rank, string.Empty);
            }
        }

        public string CharacterName {
            get {
                return CharacterId.FirstSubString('_');
            }
        }

        public string IconAtlas {
            get {
                return string.Format("Assets/Asset Bundles/Heroes/{0}/{0} icon Atlas.prefab", deBotString(CharacterName).UppercaseFirst());
            }
        }
        
        public string PreviewAtlas {
            get {
                return string.Format("Assets/Asset Bundles/Heroes/{0}/{0} preview Atlas.prefab", deBotString(CharacterName).UppercaseFirst());
            }
        }

        public string PreviewSprite {
            get {
                return deBotString(UnRankedSkinId).ToLower() + "_preview";
            }
        }

        public UISpriteProxy.SpriteId Preview {
            get {
                return new UISpriteProxy.SpriteId {
                    assetName = PreviewAtlas,
                    spriteName = PreviewSprite,
                };
            }
        }

        public UISpriteProxy.SpriteId Icon {
            get {
                return new UISpriteProxy.SpriteId {
                    assetName = IconAtlas,
                    spriteName = IconSprite,
                };
            }
        }

        public UISpriteProxy.SpriteId RewardImage {
            get {
                UISpriteProxy.SpriteId retVal;
                retVal = new UISpriteProxy.SpriteId();
                retVal.assetName = string.Format("Assets/Asset Bundles/Heroes/{0}/{0} reward Atlas.prefab", CharacterName.UppercaseFirst());
                retVal.spriteName = SkinId.ToLower() + "_reward";
                if (retVal.Exists()) {
                    return retVal;
                }
                return StoreForeground;
            }
        }

        public UISpriteProxy.SpriteId StoreForeground {
            get {
                UISpriteProxy.SpriteId retVal;
                retVal = new UISpriteProxy.SpriteId();
                retVal.assetName = string.Format("Assets/Asset Bundles/Heroes/{0}/{0} store_front Atlas.prefab", CharacterName.UppercaseFirst());
                retVal.spriteName = SkinId.ToLower() + "_store_front";
                if (retVal.Exists()) {
                    return retVal;
                }
                return Preview;
            }
        }

        public UISpriteProxy.SpriteId StoreBackground {
            get {
                UISpriteProxy.SpriteId retVal;
                retVal = new UISpriteProxy.SpriteId();
                retVal.assetName = string.Format("Assets/Asset Bundles/Heroes/{0}/{0} store_back Atlas.prefab", CharacterName.UppercaseFirst());
                retVal.spriteName = SkinId.ToLower() + "_store_back";
                if (retVal.Exists()) {
                    return retVal;
                }
                return StoreForeground;
            }
        }

        private Character character = null;
        public Character Character {
            get {
                if (character != null) {
                    return character;
                }
                var model = Model.Instance;
                if (model == null) {
                    return null;
                }
                model.Characters.TryGetValue(CharacterId, out character);
                return character;
            }
        }

        public string PoseAtlasPath {
            get {
                return string.Format("Assets/Asset Bundles/{0}/Portrait/Portrait poses Atlas.prefab", System.IO.Path.GetDirectoryName(ModelAsset));
            }
        }

        public UISpriteProxy.SpriteId LargePoseSprite {
            get {
                return new UISpriteProxy.SpriteId {
                    assetName = PoseAtlasPath,
                    spriteName = "largepose",
                };
            }
        }

        public UISpriteProxy.SpriteId GetNthPoseSprite(int n) {
            return new UISpriteProxy.SpriteId {
                assetName = PoseAtlasPath,
                spriteName = string.Format("smallpose{0}", n),
            };
        }

    private string _modelAsset;
    private string _iconSprite;
    private string _stageChangeSkin;
    private List<string> _vfxGeneric;
    private double _dropChance;
    private string _lootGroupId;
    private int _numDrops;

    public Isset __isset;

    #region common fields
    public string SkinId { get; set; }
    public string CharacterId { get; set; }

    public List<string> Tags { get; set; }

    public string PrefabId { get; set; }

    public Rarity Rarity { get; set; }

    public string ModelAsset
    {
      get
      {
        return _modelAsset;
      }
      set
      {
        __isset.modelAsset = true;
        this._modelAsset = value;
      }
    }

    public string IconSprite
    {
      get
      {
        return _iconSprite;
      }
      set
      {
        __isset.iconSprite = true;
        this._iconSprite = value;
      }
    }

    public double StageChangeRatio { get; set; }
    public string StageChangeSkin
    {
      get
      {
        return _stageChangeSkin;
      }
      set
      {
        __isset.stageChangeSkin = true;
        this._stageChangeSkin = value;
      }
    }

    public EnemyTargetType EnemyTargetType { get; set; }

    public List<string> VfxGeneric
    {
      get
      {
        return _vfxGeneric;
      }
      set
      {
        __isset.vfxGeneric = true;
        this._vfxGeneric = value;
      }
    }

    public List<string> SkillIds { get; set; }

    public double DropChance
    {
      get
      {
        return _dropChance;
      }
      set
      {
        __isset.dropChance = true;
        this._dropChance = value;
      }
    }

    public string LootGroupId
    {
      get
      {
        return _lootGroupId;
      }
      set
      {
        __isset.lootGroupId = true;
        this._lootGroupId = value;
      }
    }

    public int NumDrops
    {
      get
      {
        return _numDrops;
      }
      set
      {
        __isset.numDrops = true;
        this._numDrops = value;
      }
    }
    #endregion

    #if !UNITY_WINDOWS_PHONE
    [Serializable]
    #endif
    public struct Isset {
      public bool modelAsset;
      public bool iconSprite;
      public bool stageChangeSkin;
      public bool vfxGeneric;
      public bool dropChance;
      public bool lootGroupId;
      public bool numDrops;
    }

    public CharacterSkin() {
    }

    public CharacterSkin(string skinId, string characterId, List<string> tags, string prefabId, Rarity rarity, double stageChangeRatio, EnemyTargetType enemyTargetType, List<string> skillIds) : this() {
      this.SkinId = skinId;
      this.CharacterId = characterId;
      this.Tags = tags;
      this.PrefabId = prefabId;
      this.Rarity = rarity;
      this.StageChangeRatio = stageChangeRatio;
      this.EnemyTargetType = enemyTargetType;
      this.SkillIds = skillIds;
    }

    public void Read (TProtocol iprot)
    {
      bool isset_skinId = false;
      bool isset_characterId = false;
      bool isset_tags = false;
      bool isset_prefabId = false;
      bool isset_rarity = false;
      bool isset_stageChangeRatio = false;
      bool isset_enemyTargetType = false;
      bool isset_skillIds = false;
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
              SkinId = iprot.ReadString();
              isset_skinId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CharacterId = iprot.ReadString();
              isset_characterId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                Tags = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  Tags.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_tags = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PrefabId = iprot.ReadString();
              isset_prefabId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Rarity = (Rarity)iprot.ReadI32();
              isset_rarity = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ModelAsset = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              IconSprite = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              StageChangeRatio = iprot.ReadDouble();
              isset_stageChangeRatio = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              StageChangeSkin = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              EnemyTargetType = (EnemyTargetType)iprot.ReadI32();
              isset_enemyTargetType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                VfxGeneric = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5 = null;
                  _elem5 = iprot.ReadString();
                  VfxGeneric.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                SkillIds = new List<string>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  string _elem8 = null;
                  _elem8 = iprot.ReadString();
                  SkillIds.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
              isset_skillIds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              DropChance = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              LootGroupId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              NumDrops = iprot.ReadI32();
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
      if (!isset_skinId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_characterId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_tags)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_prefabId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rarity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_stageChangeRatio)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_enemyTargetType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skillIds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CharacterSkin");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "skinId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkinId);
      oprot.WriteFieldEnd();
      field.Name = "characterId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CharacterId);
      oprot.WriteFieldEnd();
      field.Name = "tags";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, Tags.Count));
        foreach (string _iter9 in Tags)
        {
          oprot.WriteString(_iter9);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "prefabId";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PrefabId);
      oprot.WriteFieldEnd();
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      if (ModelAsset != null && __isset.modelAsset) {
        field.Name = "modelAsset";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ModelAsset);
        oprot.WriteFieldEnd();
      }
      if (IconSprite != null && __isset.iconSprite) {
        field.Name = "iconSprite";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconSprite);
        oprot.WriteFieldEnd();
      }
      field.Name = "stageChangeRatio";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(StageChangeRatio);
      oprot.WriteFieldEnd();
      if (StageChangeSkin != null && __isset.stageChangeSkin) {
        field.Name = "stageChangeSkin";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StageChangeSkin);
        oprot.WriteFieldEnd();
      }
      field.Name = "enemyTargetType";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)EnemyTargetType);
      oprot.WriteFieldEnd();
      if (VfxGeneric != null && __isset.vfxGeneric) {
        field.Name = "vfxGeneric";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, VfxGeneric.Count));
          foreach (string _iter10 in VfxGeneric)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "skillIds";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, SkillIds.Count));
        foreach (string _iter11 in SkillIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      if (__isset.dropChance) {
        field.Name = "dropChance";
        field.Type = TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(DropChance);
        oprot.WriteFieldEnd();
      }
      if (LootGroupId != null && __isset.lootGroupId) {
        field.Name = "lootGroupId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootGroupId);
        oprot.WriteFieldEnd();
      }
      if (__isset.numDrops) {
        field.Name = "numDrops";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumDrops);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterSkin(");
      __sb.Append("SkinId: ");
      __sb.Append(SkinId);
      __sb.Append(",CharacterId: ");
      __sb.Append(CharacterId);
      __sb.Append(",Tags: ");
      __sb.Append(Tags);
      __sb.Append(",PrefabId: ");
      __sb.Append(PrefabId);
      __sb.Append(",Rarity: ");
      __sb.Append(Rarity);
      __sb.Append(",ModelAsset: ");
      __sb.Append(ModelAsset);
      __sb.Append(",IconSprite: ");
      __sb.Append(IconSprite);
      __sb.Append(",StageChangeRatio: ");
      __sb.Append(StageChangeRatio);
      __sb.Append(",StageChangeSkin: ");
      __sb.Append(StageChangeSkin);
      __sb.Append(",EnemyTargetType: ");
      __sb.Append(EnemyTargetType);
      __sb.Append(",VfxGeneric: ");
      __sb.Append(VfxGeneric);
      __sb.Append(",SkillIds: ");
      __sb.Append(SkillIds);
      __sb.Append(",DropChance: ");
      __sb.Append(DropChance);
      __sb.Append(",LootGroupId: ");
      __sb.Append(LootGroupId);
      __sb.Append(",NumDrops: ");
      __sb.Append(NumDrops);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
