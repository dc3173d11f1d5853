/*
 * Describes an interactive object's settings and reads or writes them as a Thrift struct with
 * field IDs 1 to 21. Nine values (id, speed, size, interactor type, max interactors, interact
 * duration, max activations, cooldown and model asset) are plain properties that Read demands and
 * Write always emits. The twelve others go through setters that raise a matching flag in __isset.
 * Write emits one of these only when its flag is up, and strings and the list only when they are
 * also non-null. Read assigns through the same properties, so optional values it finds are flagged
 * and written back out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
    public class Interactive : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing stores for the optional values. Assign them only through their properties, or the
    /// __isset flag that Write checks stays false and the value is left out of the output.
    /// </summary>
    private string _showMissionProgress;
    private string _despawnExhausted;
    private EffectType _requiredEffect;
    private EffectType _appliesEffect;
    private int _effectDuration;
    private double _effectValue;
    private string _interactSkill;
    private string _exhaustedSkill;
    private List<string> _vfxGeneric;
    private int _lifetime;
    private TaltaDor.DataModel.CharacterClass _classRequired;
    private TaltaDor.DataModel.CharacterClass _classIgnored;

    /// <summary>
    /// One flag per optional value, raised by every assignment, even of null or the type default,
    /// so assigning 0 still makes Write emit 0. As a public field, a caller can also clear a flag
    /// to drop a value from output.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every value at its type default and every flag false.
    /// </summary>
    public Interactive()
    {
    }

    /// <summary>
    /// Sets only the nine values Read requires. Chaining to this() keeps the optional flags false,
    /// so none of them are written until assigned.
    /// </summary>
    public Interactive(string interactiveId, double speed, double size, TaltaDor.DataModel.InteractorType interactorType, int maxInteractors, int interactDuration, int maxActivations, int cooldown, string modelAsset) : this()
    {
      this.InteractiveId = interactiveId;
      this.Speed = speed;
      this.Size = size;
      this.InteractorType = interactorType;
      this.MaxInteractors = maxInteractors;
      this.InteractDuration = interactDuration;
      this.MaxActivations = maxActivations;
      this.Cooldown = cooldown;
      this.ModelAsset = modelAsset;
    }

    /// <summary>
    /// Appends a fixed suffix to ModelAsset: for ModelAsset "Props/Crate" it yields "Assets/Asset
    /// Bundles/Props/Crate_in_game_model.prefab".
    /// </summary>
    public string GameModelPath
    {
      get { return string.Format("Assets/Asset Bundles/{0}_in_game_model.prefab", ModelAsset); }
    }

    /// <summary>
    /// Keeps only the directory part of ModelAsset, so "Props/Crate" gives "Assets/Asset
    /// Bundles/Props/Portrait/Portrait poses Atlas.prefab". Every model in that folder shares this
    /// atlas.
    /// </summary>
    public string PoseAtlasPath
    {
      get { return string.Format("Assets/Asset Bundles/{0}/Portrait/Portrait poses Atlas.prefab", Path.GetDirectoryName(ModelAsset)); }
    }

    /// <summary>
    /// Points at the fixed sprite name "largepose" inside the atlas from PoseAtlasPath.
    /// </summary>
    public UISpriteProxy.SpriteId LargePoseSprite
    {
      get { return new UISpriteProxy.SpriteId { assetName = PoseAtlasPath, spriteName = "largepose" }; }
    }

    /// <summary>
    /// Builds the sprite name from n with no padding or range check, so n = 3 gives "smallpose3" in
    /// the same atlas.
    /// </summary>
    public UISpriteProxy.SpriteId GetNthPoseSprite(int n)
    {
      return new UISpriteProxy.SpriteId { assetName = PoseAtlasPath, spriteName = string.Format("smallpose{0}", n) };
    }

    public string InteractiveId { get; set; }

    public double Speed { get; set; }

    public double Size { get; set; }

    public TaltaDor.DataModel.InteractorType InteractorType { get; set; }

    public int MaxInteractors { get; set; }

    /// <summary>
    /// Optional string: the setter flags it even when assigned null, yet Write still leaves it out
    /// while it is null. The other optional strings below follow the same rule.
    /// </summary>
    public string ShowMissionProgress
    {
      get
      {
        return _showMissionProgress;
      }
      set
      {
        __isset.showMissionProgress = true;
        this._showMissionProgress = value;
      }
    }

    public string DespawnExhausted
    {
      get
      {
        return _despawnExhausted;
      }
      set
      {
        __isset.despawnExhausted = true;
        this._despawnExhausted = value;
      }
    }

    /// <summary>
    /// Optional enum: Write emits it whenever it is flagged, with no null test. If it was never
    /// set, it holds the type default.
    /// </summary>
    public EffectType RequiredEffect
    {
      get
      {
        return _requiredEffect;
      }
      set
      {
        __isset.requiredEffect = true;
        this._requiredEffect = value;
      }
    }

    /// <summary>
    /// Required on read, like MaxActivations and Cooldown below. These auto-properties carry no
    /// flag, and Write always sends them.
    /// </summary>
    public int InteractDuration { get; set; }

    public int MaxActivations { get; set; }

    public int Cooldown { get; set; }

    public EffectType AppliesEffect
    {
      get
      {
        return _appliesEffect;
      }
      set
      {
        __isset.appliesEffect = true;
        this._appliesEffect = value;
      }
    }

    public int EffectDuration
    {
      get
      {
        return _effectDuration;
      }
      set
      {
        __isset.effectDuration = true;
        this._effectDuration = value;
      }
    }

    public double EffectValue
    {
      get
      {
        return _effectValue;
      }
      set
      {
        __isset.effectValue = true;
        this._effectValue = value;
      }
    }

    public string InteractSkill
    {
      get
      {
        return _interactSkill;
      }
      set
      {
        __isset.interactSkill = true;
        this._interactSkill = value;
      }
    }

    public string ExhaustedSkill
    {
      get
      {
        return _exhaustedSkill;
      }
      set
      {
        __isset.exhaustedSkill = true;
        this._exhaustedSkill = value;
      }
    }

    public string ModelAsset { get; set; }

    /// <summary>
    /// Write needs both the flag and a non-null list. It reads the list at call time, so items
    /// added through the getter after assignment are written too.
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

    public int Lifetime
    {
      get
      {
        return _lifetime;
      }
      set
      {
        __isset.lifetime = true;
        this._lifetime = value;
      }
    }

    /// <summary>
    /// Optional class values are stored and sent as their underlying int, and Write emits them
    /// whenever flagged.
    /// </summary>
    public TaltaDor.DataModel.CharacterClass ClassRequired
    {
      get
      {
        return _classRequired;
      }
      set
      {
        __isset.classRequired = true;
        this._classRequired = value;
      }
    }

    public TaltaDor.DataModel.CharacterClass ClassIgnored
    {
      get
      {
        return _classIgnored;
      }
      set
      {
        __isset.classIgnored = true;
        this._classIgnored = value;
      }
    }

    /// <summary>
    /// Has no flags for the required values; Read tracks those in locals instead.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool showMissionProgress;
      public bool despawnExhausted;
      public bool requiredEffect;
      public bool appliesEffect;
      public bool effectDuration;
      public bool effectValue;
      public bool interactSkill;
      public bool exhaustedSkill;
      public bool vfxGeneric;
      public bool lifetime;
      public bool classRequired;
      public bool classIgnored;
    }

    /// <summary>
    /// Reads fields until the Stop marker, storing each known ID whose wire type matches and
    /// skipping anything else, then throws if a required value never arrived. It never clears
    /// __isset or earlier values. Reading into a reused object therefore keeps any older optional
    /// values the stream lacks. If it throws, the values already read stay assigned.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Local flags for the nine required values, checked only after the whole struct is consumed.
      bool isset_interactiveId = false;
      bool isset_speed = false;
      bool isset_size = false;
      bool isset_interactorType = false;
      bool isset_maxInteractors = false;
      bool isset_interactDuration = false;
      bool isset_maxActivations = false;
      bool isset_cooldown = false;
      bool isset_modelAsset = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header. Its ID picks the target, and its type is checked
        // against what that ID expects.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID sent with the wrong type is skipped, not rejected. If that ID is required,
        // its flag stays false and the check after the loop throws.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              InteractiveId = iprot.ReadString();
              isset_interactiveId = true;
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
              // The int is cast to the enum without a range check, so unknown numbers are kept as
              // they are; the other enum fields below behave the same.
              InteractorType = (TaltaDor.DataModel.InteractorType)iprot.ReadI32();
              isset_interactorType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              MaxInteractors = iprot.ReadI32();
              isset_maxInteractors = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              // Assigning through the property raises the optional flag, so Write will send this
              // value back out.
              ShowMissionProgress = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              DespawnExhausted = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              RequiredEffect = (EffectType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              InteractDuration = iprot.ReadI32();
              isset_interactDuration = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              MaxActivations = iprot.ReadI32();
              isset_maxActivations = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Cooldown = iprot.ReadI32();
              isset_cooldown = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              AppliesEffect = (EffectType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              EffectDuration = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              EffectValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              InteractSkill = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              ExhaustedSkill = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              ModelAsset = iprot.ReadString();
              isset_modelAsset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one and the setter flags it. The element count
                // comes from the list header, so a zero count leaves an empty but flagged list.
                VfxGeneric = new List<string>();
                TList _list53 = iprot.ReadListBegin();
                for( int _i54 = 0; _i54 < _list53.Count; ++_i54)
                {
                  string _elem55 = null;
                  _elem55 = iprot.ReadString();
                  VfxGeneric.Add(_elem55);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              Lifetime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              ClassRequired = (TaltaDor.DataModel.CharacterClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              ClassIgnored = (TaltaDor.DataModel.CharacterClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs not handled above are read past and dropped, which keeps the loop aligned with the
          // stream.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run in a fixed order, so the first missing value decides the failure. For
      // example, a stream with only IDs 1 to 5 passes five checks and throws INVALID_DATA on
      // interactDuration.
      if (!isset_interactiveId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_speed)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_size)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_interactorType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_maxInteractors)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_interactDuration)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_maxActivations)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_cooldown)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_modelAsset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ascending ID order. The nine required ones are written unconditionally, and
    /// each optional one only under the rule given on its property.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Interactive");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and each block sets its name, type and ID before WriteFieldBegin.
      TField field = new TField();
      field.Name = "interactiveId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(InteractiveId);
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
      field.Name = "interactorType";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)InteractorType);
      oprot.WriteFieldEnd();
      field.Name = "maxInteractors";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxInteractors);
      oprot.WriteFieldEnd();
      // Both tests are needed, since the flag alone would let a null string reach WriteString.
      if (ShowMissionProgress != null && __isset.showMissionProgress) {
        field.Name = "showMissionProgress";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ShowMissionProgress);
        oprot.WriteFieldEnd();
      }
      if (DespawnExhausted != null && __isset.despawnExhausted) {
        field.Name = "despawnExhausted";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DespawnExhausted);
        oprot.WriteFieldEnd();
      }
      // Value types cannot be null, so only the flag decides here and in the other value-type
      // blocks.
      if (__isset.requiredEffect) {
        field.Name = "requiredEffect";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RequiredEffect);
        oprot.WriteFieldEnd();
      }
      field.Name = "interactDuration";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(InteractDuration);
      oprot.WriteFieldEnd();
      field.Name = "maxActivations";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxActivations);
      oprot.WriteFieldEnd();
      field.Name = "cooldown";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Cooldown);
      oprot.WriteFieldEnd();
      if (__isset.appliesEffect) {
        field.Name = "appliesEffect";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AppliesEffect);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectDuration) {
        field.Name = "effectDuration";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EffectDuration);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectValue) {
        field.Name = "effectValue";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(EffectValue);
        oprot.WriteFieldEnd();
      }
      if (InteractSkill != null && __isset.interactSkill) {
        field.Name = "interactSkill";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InteractSkill);
        oprot.WriteFieldEnd();
      }
      if (ExhaustedSkill != null && __isset.exhaustedSkill) {
        field.Name = "exhaustedSkill";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExhaustedSkill);
        oprot.WriteFieldEnd();
      }
      field.Name = "modelAsset";
      field.Type = TType.String;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ModelAsset);
      oprot.WriteFieldEnd();
      if (VfxGeneric != null && __isset.vfxGeneric) {
        field.Name = "vfxGeneric";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element type and the current count. Read relies on that count
          // to know how many strings follow.
          oprot.WriteListBegin(new TList(TType.String, VfxGeneric.Count));
          foreach (string _iter56 in VfxGeneric)
          {
            oprot.WriteString(_iter56);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.lifetime) {
        field.Name = "lifetime";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Lifetime);
        oprot.WriteFieldEnd();
      }
      if (__isset.classRequired) {
        field.Name = "classRequired";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ClassRequired);
        oprot.WriteFieldEnd();
      }
      if (__isset.classIgnored) {
        field.Name = "classIgnored";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ClassIgnored);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every value in field order, flagged or not. Unset optional values show their defaults,
    /// and null strings add nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Interactive(");
      __sb.Append("InteractiveId: ");
      __sb.Append(InteractiveId);
      __sb.Append(",Speed: ");
      __sb.Append(Speed);
      __sb.Append(",Size: ");
      __sb.Append(Size);
      __sb.Append(",InteractorType: ");
      __sb.Append(InteractorType);
      __sb.Append(",MaxInteractors: ");
      __sb.Append(MaxInteractors);
      __sb.Append(",ShowMissionProgress: ");
      __sb.Append(ShowMissionProgress);
      __sb.Append(",DespawnExhausted: ");
      __sb.Append(DespawnExhausted);
      __sb.Append(",RequiredEffect: ");
      __sb.Append(RequiredEffect);
      __sb.Append(",InteractDuration: ");
      __sb.Append(InteractDuration);
      __sb.Append(",MaxActivations: ");
      __sb.Append(MaxActivations);
      __sb.Append(",Cooldown: ");
      __sb.Append(Cooldown);
      __sb.Append(",AppliesEffect: ");
      __sb.Append(AppliesEffect);
      __sb.Append(",EffectDuration: ");
      __sb.Append(EffectDuration);
      __sb.Append(",EffectValue: ");
      __sb.Append(EffectValue);
      __sb.Append(",InteractSkill: ");
      __sb.Append(InteractSkill);
      __sb.Append(",ExhaustedSkill: ");
      __sb.Append(ExhaustedSkill);
      __sb.Append(",ModelAsset: ");
      __sb.Append(ModelAsset);
      __sb.Append(",VfxGeneric: ");
      __sb.Append(VfxGeneric);
      __sb.Append(",Lifetime: ");
      __sb.Append(Lifetime);
      __sb.Append(",ClassRequired: ");
      __sb.Append(ClassRequired);
      __sb.Append(",ClassIgnored: ");
      __sb.Append(ClassIgnored);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
