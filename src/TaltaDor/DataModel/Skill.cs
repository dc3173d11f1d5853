/*
 * Describes a skill through ten optional Thrift fields: a default character id, an icon asset, a
 * shared skill class, three effect asset names, a minimum and maximum range, and two angle radii.
 * Each property setter raises a matching flag in __isset, and Read assigns only through the
 * setters, so after a read the flags mark exactly the fields that arrived with the right wire
 * type. Write uses those flags to decide what to emit, so a default value such as 0.0 is sent only
 * when it was explicitly assigned. Read never throws for a missing field; absent ones keep their
 * defaults.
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
  public partial class Skill : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the properties below; writing them directly would bypass the __isset
    /// flags that Write depends on.
    /// </summary>
    private string _defaultCharacterId;
    private string _iconAsset;
    private SharedSkillClass _sharedSkillClass;
    private string _vfx;
    private string _persistActivationVfx;
    private string _targetVfx;
    private double _rangeMin;
    private double _rangeMax;
    private double _angleWideRadius;
    private double _angleTallRadius;

    /// <summary>
    /// Like every setter in this class, this one records presence before storing the value, and
    /// does so even when the value is null.
    /// </summary>
    public string DefaultCharacterId
    {
      get
      {
        return _defaultCharacterId;
      }
      set
      {
        __isset.defaultCharacterId = true;
        this._defaultCharacterId = value;
      }
    }

    public string IconAsset
    {
      get
      {
        return _iconAsset;
      }
      set
      {
        __isset.iconAsset = true;
        this._iconAsset = value;
      }
    }

    /// <summary>
    /// A value-type enum, so Write applies no null test to it and presence rests on the flag alone.
    /// </summary>
    public SharedSkillClass SharedSkillClass
    {
      get
      {
        return _sharedSkillClass;
      }
      set
      {
        __isset.sharedSkillClass = true;
        this._sharedSkillClass = value;
      }
    }

    public string Vfx
    {
      get
      {
        return _vfx;
      }
      set
      {
        __isset.vfx = true;
        this._vfx = value;
      }
    }

    public string PersistActivationVfx
    {
      get
      {
        return _persistActivationVfx;
      }
      set
      {
        __isset.persistActivationVfx = true;
        this._persistActivationVfx = value;
      }
    }

    public string TargetVfx
    {
      get
      {
        return _targetVfx;
      }
      set
      {
        __isset.targetVfx = true;
        this._targetVfx = value;
      }
    }

    /// <summary>
    /// RangeMin and RangeMax are read and written independently, so either one may be present
    /// without the other.
    /// </summary>
    public double RangeMin
    {
      get
      {
        return _rangeMin;
      }
      set
      {
        __isset.rangeMin = true;
        this._rangeMin = value;
      }
    }

    public double RangeMax
    {
      get
      {
        return _rangeMax;
      }
      set
      {
        __isset.rangeMax = true;
        this._rangeMax = value;
      }
    }

    public double AngleWideRadius
    {
      get
      {
        return _angleWideRadius;
      }
      set
      {
        __isset.angleWideRadius = true;
        this._angleWideRadius = value;
      }
    }

    public double AngleTallRadius
    {
      get
      {
        return _angleTallRadius;
      }
      set
      {
        __isset.angleTallRadius = true;
        this._angleTallRadius = value;
      }
    }


    /// <summary>
    /// One flag per optional field, all false on a new Skill. The flags are public, so clearing one
    /// drops that field from the next Write without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool defaultCharacterId;
      public bool iconAsset;
      public bool sharedSkillClass;
      public bool vfx;
      public bool persistActivationVfx;
      public bool targetVfx;
      public bool rangeMin;
      public bool rangeMax;
      public bool angleWideRadius;
      public bool angleTallRadius;
    }

    public Skill() {
    }

    /// <summary>
    /// No presence checks follow the loop, so an empty struct reads successfully and yields a Skill
    /// with every flag false.
    /// </summary>
    public void Read (TProtocol iprot)
    {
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
              DefaultCharacterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              IconAsset = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit value, so a number with no named SharedSkillClass
              // member is stored as it is rather than rejected.
              SharedSkillClass = (SharedSkillClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Vfx = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              PersistActivationVfx = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              TargetVfx = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // A field 7 sent with a non-double type is skipped, which leaves RangeMin and its flag
            // as they were before the read.
            if (field.Type == TType.Double) {
              RangeMin = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              RangeMax = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              AngleWideRadius = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              AngleTallRadius = iprot.ReadDouble();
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Skill");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Reference-typed fields need both a non-null value and the flag. Setting IconAsset or this
      // property to null raises the flag, but the null test still keeps the field off the wire.
      if (DefaultCharacterId != null && __isset.defaultCharacterId) {
        field.Name = "defaultCharacterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DefaultCharacterId);
        oprot.WriteFieldEnd();
      }
      if (IconAsset != null && __isset.iconAsset) {
        field.Name = "iconAsset";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconAsset);
        oprot.WriteFieldEnd();
      }
      // The enum goes out as its underlying int, mirroring the cast in Read.
      if (__isset.sharedSkillClass) {
        field.Name = "sharedSkillClass";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SharedSkillClass);
        oprot.WriteFieldEnd();
      }
      if (Vfx != null && __isset.vfx) {
        field.Name = "vfx";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Vfx);
        oprot.WriteFieldEnd();
      }
      if (PersistActivationVfx != null && __isset.persistActivationVfx) {
        field.Name = "persistActivationVfx";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PersistActivationVfx);
        oprot.WriteFieldEnd();
      }
      if (TargetVfx != null && __isset.targetVfx) {
        field.Name = "targetVfx";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TargetVfx);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields depend only on the flag. A Skill whose RangeMin was never assigned
      // writes no field 7, while one given RangeMin = 0.0 writes field 7 with 0.0.
      if (__isset.rangeMin) {
        field.Name = "rangeMin";
        field.Type = TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RangeMin);
        oprot.WriteFieldEnd();
      }
      if (__isset.rangeMax) {
        field.Name = "rangeMax";
        field.Type = TType.Double;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RangeMax);
        oprot.WriteFieldEnd();
      }
      if (__isset.angleWideRadius) {
        field.Name = "angleWideRadius";
        field.Type = TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(AngleWideRadius);
        oprot.WriteFieldEnd();
      }
      if (__isset.angleTallRadius) {
        field.Name = "angleTallRadius";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(AngleTallRadius);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct; with no flags set, Write emits only the framing and this
      // marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whether or not its flag is set, so unset doubles show as 0 and unset
    /// strings add no text.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Skill(");
      __sb.Append("DefaultCharacterId: ");
      __sb.Append(DefaultCharacterId);
      __sb.Append(",IconAsset: ");
      __sb.Append(IconAsset);
      __sb.Append(",SharedSkillClass: ");
      __sb.Append(SharedSkillClass);
      __sb.Append(",Vfx: ");
      __sb.Append(Vfx);
      __sb.Append(",PersistActivationVfx: ");
      __sb.Append(PersistActivationVfx);
      __sb.Append(",TargetVfx: ");
      __sb.Append(TargetVfx);
      __sb.Append(",RangeMin: ");
      __sb.Append(RangeMin);
      __sb.Append(",RangeMax: ");
      __sb.Append(RangeMax);
      __sb.Append(",AngleWideRadius: ");
      __sb.Append(AngleWideRadius);
      __sb.Append(",AngleTallRadius: ");
      __sb.Append(AngleTallRadius);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
