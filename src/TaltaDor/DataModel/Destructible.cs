using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
#if !SILVERLIGHT
	[Serializable]
#endif
  public class Destructible : TAbstractBase, TBase
  {
    private string _destroyedSkillId;
    private List<string> _vfxGeneric;
    private double _dropChance;
    private string _lootGroupId;
    private int _numDrops;

    public Isset __isset;

    public string DestructibleId { get; set; }

    public double Speed { get; set; }

    public double Size { get; set; }

    public int BaseStamina { get; set; }

    public double KnockbackResistance { get; set; }

    public string ModelAsset { get; set; }

    public string GameModelPath
    {
      get
      {
        return string.Format("Assets/Asset Bundles/{0}_in_game_model.prefab", ModelAsset);
      }
    }

    public string PoseAtlasPath
    {
      get
      {
        return string.Format("Assets/Asset Bundles/{0}/Portrait/Portrait poses Atlas.prefab",
                             System.IO.Path.GetDirectoryName(ModelAsset));
      }
    }

    public UISpriteProxy.SpriteId LargePoseSprite
    {
      get
      {
        UISpriteProxy.SpriteId proxySpriteId = new UISpriteProxy.SpriteId();
        proxySpriteId.assetName = PoseAtlasPath;
        proxySpriteId.spriteName = "largepose";
        return proxySpriteId;
      }
    }

    public UISpriteProxy.SpriteId GetNthPoseSprite(int n)
    {
      UISpriteProxy.SpriteId proxySpriteId = new UISpriteProxy.SpriteId();
      proxySpriteId.assetName = PoseAtlasPath;
      proxySpriteId.spriteName = string.Format("smallpose{0}", n);
      return proxySpriteId;
    }

    public string DestroyedSkillId
    {
      get
      {
        return _destroyedSkillId;
      }
      set
      {
        __isset.destroyedSkillId = true;
        this._destroyedSkillId = value;
      }
    }

    public AllyType AllyType { get; set; }

    /// <summary>
    /// The list of vfx_generic to play for the destructible
    /// </summary>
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

    /// <summary>
    /// The chance of this destructible dropping a pickup, from 1 (always) to 0 (never)
    /// </summary>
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

    /// <summary>
    /// The ID of the loot group to draw drops from when this destructible is destroyed
    /// </summary>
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

    /// <summary>
    /// The amount of loot to drop from this destructible
    /// </summary>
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


    [Serializable]
    public struct Isset {
      public bool destroyedSkillId;
      public bool vfxGeneric;
      public bool dropChance;
      public bool lootGroupId;
      public bool numDrops;
    }

    public Destructible() {
    }

    public Destructible(string destructibleId, double speed, double size, int baseStamina, double knockbackResistance, string modelAsset, AllyType allyType) : this() {
      this.DestructibleId = destructibleId;
      this.Speed = speed;
      this.Size = size;
      this.BaseStamina = baseStamina;
      this.KnockbackResistance = knockbackResistance;
      this.ModelAsset = modelAsset;
      this.AllyType = allyType;
    }

    public void Read (TProtocol iprot)
    {
      bool isset_destructibleId = false;
      bool isset_speed = false;
      bool isset_size = false;
      bool isset_baseStamina = false;
      bool isset_knockbackResistance = false;
      bool isset_modelAsset = false;
      bool isset_allyType = false;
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
              DestructibleId = iprot.ReadString();
              isset_destructibleId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Speed = iprot.ReadDouble();
              isset_speed = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Size = iprot.ReadDouble();
              isset_size = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              BaseStamina = iprot.ReadI32();
              isset_baseStamina = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              KnockbackResistance = iprot.ReadDouble();
              isset_knockbackResistance = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ModelAsset = iprot.ReadString();
              isset_modelAsset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              DestroyedSkillId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              AllyType = (AllyType)iprot.ReadI32();
              isset_allyType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                VfxGeneric = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  VfxGeneric.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              DropChance = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              LootGroupId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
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
      if (!isset_destructibleId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_speed)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_size)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_baseStamina)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_knockbackResistance)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_modelAsset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_allyType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Destructible");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "destructibleId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DestructibleId);
      oprot.WriteFieldEnd();
      field.Name = "speed";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Speed);
      oprot.WriteFieldEnd();
      field.Name = "size";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Size);
      oprot.WriteFieldEnd();
      field.Name = "baseStamina";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BaseStamina);
      oprot.WriteFieldEnd();
      field.Name = "knockbackResistance";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(KnockbackResistance);
      oprot.WriteFieldEnd();
      field.Name = "modelAsset";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ModelAsset);
      oprot.WriteFieldEnd();
      if (DestroyedSkillId != null && __isset.destroyedSkillId) {
        field.Name = "destroyedSkillId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DestroyedSkillId);
        oprot.WriteFieldEnd();
      }
      field.Name = "allyType";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)AllyType);
      oprot.WriteFieldEnd();
      if (VfxGeneric != null && __isset.vfxGeneric) {
        field.Name = "vfxGeneric";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, VfxGeneric.Count));
          foreach (string _iter3 in VfxGeneric)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.dropChance) {
        field.Name = "dropChance";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(DropChance);
        oprot.WriteFieldEnd();
      }
      if (LootGroupId != null && __isset.lootGroupId) {
        field.Name = "lootGroupId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootGroupId);
        oprot.WriteFieldEnd();
      }
      if (__isset.numDrops) {
        field.Name = "numDrops";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumDrops);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Destructible(");
      __sb.Append("DestructibleId: ");
      __sb.Append(DestructibleId);
      __sb.Append(",Speed: ");
      __sb.Append(Speed);
      __sb.Append(",Size: ");
      __sb.Append(Size);
      __sb.Append(",BaseStamina: ");
      __sb.Append(BaseStamina);
      __sb.Append(",KnockbackResistance: ");
      __sb.Append(KnockbackResistance);
      __sb.Append(",ModelAsset: ");
      __sb.Append(ModelAsset);
      __sb.Append(",DestroyedSkillId: ");
      __sb.Append(DestroyedSkillId);
      __sb.Append(",AllyType: ");
      __sb.Append(AllyType);
      __sb.Append(",VfxGeneric: ");
      __sb.Append(VfxGeneric);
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
