/*
 * Holds a skill parameter record (a string id, an integer level and sixteen doubles) and moves it
 * to and from a Thrift protocol stream. Write sends every field in ascending ID order and ends
 * with a stop marker. Read accepts the fields in any order, matching each one on its ID and wire
 * type, and rejects the struct if any of the eighteen fields never arrived. Both methods rely on
 * the same fixed table of field IDs and wire types, so changing an ID or type in one but not the
 * other breaks round-tripping. ToString renders all values for diagnostics.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  /// <summary>
  /// The attribute lets .NET serializers that honour it copy the auto-property backing fields; it
  /// plays no part in the Thrift Read/Write path.
  /// </summary>
  [Serializable]
  public class SkillMultiplier : TAbstractBase, TBase {
    /// <summary>
    /// Leaves every property at its type default: SkillMultiplierId null, Level 0 and each double
    /// 0.0. A stream only fills it through Read, which fails unless all eighteen fields are
    /// present.
    /// </summary>
    public SkillMultiplier() {
    }

    /// <summary>
    /// Arguments come in field-ID order, 1 through 18, so their positions mirror the wire layout
    /// used by Read and Write. No value is checked or normalised.
    /// </summary>
    public SkillMultiplier(string skillMultiplierId, int level, double effectValue, double effectDuration, double cooldownTime, double damageMultiplier, double effectRadius, double effectRadius2, double effectOffset, double effectDistance, double knockbackDistance, double knockbackSpeed, double targetRadius, double targetRadius2, double targetOffset, double targetDistance, double activationTime, double castDuration) : this() {
      this.SkillMultiplierId = skillMultiplierId;
      this.Level = level;
      this.EffectValue = effectValue;
      this.EffectDuration = effectDuration;
      this.CooldownTime = cooldownTime;
      this.DamageMultiplier = damageMultiplier;
      this.EffectRadius = effectRadius;
      this.EffectRadius2 = effectRadius2;
      this.EffectOffset = effectOffset;
      this.EffectDistance = effectDistance;
      this.KnockbackDistance = knockbackDistance;
      this.KnockbackSpeed = knockbackSpeed;
      this.TargetRadius = targetRadius;
      this.TargetRadius2 = targetRadius2;
      this.TargetOffset = targetOffset;
      this.TargetDistance = targetDistance;
      this.ActivationTime = activationTime;
      this.CastDuration = castDuration;
    }

    /// <summary>
    /// Field 1, the only reference-typed member. Read requires it on the wire, but nothing here
    /// stops it from being null.
    /// </summary>
    public string SkillMultiplierId { get; set; }

    /// <summary>
    /// Field 2 travels as a 32-bit integer; every later property is a double sent under IDs 3 to
    /// 18.
    /// </summary>
    public int Level { get; set; }

    public double EffectValue { get; set; }

    public double EffectDuration { get; set; }

    public double CooldownTime { get; set; }

    public double DamageMultiplier { get; set; }

    public double EffectRadius { get; set; }

    public double EffectRadius2 { get; set; }

    public double EffectOffset { get; set; }

    public double EffectDistance { get; set; }

    public double KnockbackDistance { get; set; }

    public double KnockbackSpeed { get; set; }

    public double TargetRadius { get; set; }

    public double TargetRadius2 { get; set; }

    public double TargetOffset { get; set; }

    public double TargetDistance { get; set; }

    public double ActivationTime { get; set; }

    public double CastDuration { get; set; }

    /// <summary>
    /// Fills this instance from iprot, one field header per loop pass. A field with a known ID and
    /// the expected wire type is stored and flagged. A mismatched type or an unknown ID is passed
    /// to TProtocolUtil.Skip, so fields this class does not know cannot derail parsing. Values are
    /// assigned as they arrive, so a failure part-way leaves the earlier properties already
    /// overwritten.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // One local flag per field records whether it was seen. Because the flags are locals, the
      // required-field check covers only this call and nothing is kept on the object.
      bool isset_skillMultiplierId = false;
      bool isset_level = false;
      bool isset_effectValue = false;
      bool isset_effectDuration = false;
      bool isset_cooldownTime = false;
      bool isset_damageMultiplier = false;
      bool isset_effectRadius = false;
      bool isset_effectRadius2 = false;
      bool isset_effectOffset = false;
      bool isset_effectDistance = false;
      bool isset_knockbackDistance = false;
      bool isset_knockbackSpeed = false;
      bool isset_targetRadius = false;
      bool isset_targetRadius2 = false;
      bool isset_targetOffset = false;
      bool isset_targetDistance = false;
      bool isset_activationTime = false;
      bool isset_castDuration = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop is the marker Write emits last through WriteFieldStop; without it the loop would
        // keep reading field headers.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by numeric ID, not by field name, so the names Write puts in the headers
        // have no effect on parsing.
        switch (field.ID)
        {
          // Each case checks the wire type before reading. For example, field 1 sent as I32 is
          // skipped and its flag stays false, which later makes Read throw.
          case 1:
            if (field.Type == TType.String) {
              // If an ID appears twice, the later value replaces the earlier one and the flag is
              // simply set again.
              SkillMultiplierId = iprot.ReadString();
              isset_skillMultiplierId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Level only accepts I32; a value sent as I64 or Double is not converted but skipped.
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
              isset_level = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // IDs 3 to 18 all expect Double. The cases follow Write's order, but fields are
            // accepted in any arrival order.
            if (field.Type == TType.Double) {
              EffectValue = iprot.ReadDouble();
              isset_effectValue = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              EffectDuration = iprot.ReadDouble();
              isset_effectDuration = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              CooldownTime = iprot.ReadDouble();
              isset_cooldownTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              DamageMultiplier = iprot.ReadDouble();
              isset_damageMultiplier = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              EffectRadius = iprot.ReadDouble();
              isset_effectRadius = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              EffectRadius2 = iprot.ReadDouble();
              isset_effectRadius2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              EffectOffset = iprot.ReadDouble();
              isset_effectOffset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              EffectDistance = iprot.ReadDouble();
              isset_effectDistance = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              KnockbackDistance = iprot.ReadDouble();
              isset_knockbackDistance = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              KnockbackSpeed = iprot.ReadDouble();
              isset_knockbackSpeed = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              TargetRadius = iprot.ReadDouble();
              isset_targetRadius = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              TargetRadius2 = iprot.ReadDouble();
              isset_targetRadius2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Double) {
              TargetOffset = iprot.ReadDouble();
              isset_targetOffset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Double) {
              TargetDistance = iprot.ReadDouble();
              isset_targetDistance = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              ActivationTime = iprot.ReadDouble();
              isset_activationTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              CastDuration = iprot.ReadDouble();
              isset_castDuration = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs such as 0 or 19 are skipped whole, nested structs or containers included,
          // so the stream stays aligned for the next header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every field, whether it was read or skipped, keeping the begin/end
        // pairing the protocol expects.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required-field checks run only after ReadStructEnd, in ID order, so the exception
      // reflects the lowest missing ID. For example, a stream holding only fields 1 and 3 throws
      // at the check for field 2. The exception is built with the error type alone and names no
      // field.
      if (!isset_skillMultiplierId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_level)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectDuration)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_cooldownTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_damageMultiplier)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectRadius)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectRadius2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectOffset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_effectDistance)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_knockbackDistance)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_knockbackSpeed)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetRadius)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetRadius2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetOffset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetDistance)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_activationTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_castDuration)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes all eighteen properties unconditionally, in ascending ID order, using the IDs and
    /// wire types Read expects. SkillMultiplierId is passed to WriteString as it is.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name is handed to WriteStructBegin, but Read never checks it.
      TStruct struc = new TStruct("SkillMultiplier");
      oprot.WriteStructBegin(struc);
      // A single TField value has its name, type and ID overwritten before each WriteFieldBegin.
      TField field = new TField();
      // Read ignores this name and matches on the ID set below, so the ID and type are what must
      // stay in step with Read's switch.
      field.Name = "skillMultiplierId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SkillMultiplierId);
      oprot.WriteFieldEnd();
      field.Name = "level";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "effectValue";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectValue);
      oprot.WriteFieldEnd();
      field.Name = "effectDuration";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectDuration);
      oprot.WriteFieldEnd();
      field.Name = "cooldownTime";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CooldownTime);
      oprot.WriteFieldEnd();
      field.Name = "damageMultiplier";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DamageMultiplier);
      oprot.WriteFieldEnd();
      field.Name = "effectRadius";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectRadius);
      oprot.WriteFieldEnd();
      field.Name = "effectRadius2";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectRadius2);
      oprot.WriteFieldEnd();
      field.Name = "effectOffset";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectOffset);
      oprot.WriteFieldEnd();
      field.Name = "effectDistance";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EffectDistance);
      oprot.WriteFieldEnd();
      field.Name = "knockbackDistance";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(KnockbackDistance);
      oprot.WriteFieldEnd();
      field.Name = "knockbackSpeed";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(KnockbackSpeed);
      oprot.WriteFieldEnd();
      field.Name = "targetRadius";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TargetRadius);
      oprot.WriteFieldEnd();
      field.Name = "targetRadius2";
      field.Type = TType.Double;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TargetRadius2);
      oprot.WriteFieldEnd();
      field.Name = "targetOffset";
      field.Type = TType.Double;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TargetOffset);
      oprot.WriteFieldEnd();
      field.Name = "targetDistance";
      field.Type = TType.Double;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TargetDistance);
      oprot.WriteFieldEnd();
      field.Name = "activationTime";
      field.Type = TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ActivationTime);
      oprot.WriteFieldEnd();
      field.Name = "castDuration";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CastDuration);
      oprot.WriteFieldEnd();
      // The stop marker ends the field list, and Read's loop exits on it. Without it, a reader
      // would treat whatever follows as further field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line summary in ID order. A null SkillMultiplierId appends nothing, and the
    /// doubles are formatted with the current culture, so the decimal separator varies by locale.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillMultiplier(");
      __sb.Append("SkillMultiplierId: ");
      __sb.Append(SkillMultiplierId);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",EffectValue: ");
      __sb.Append(EffectValue);
      __sb.Append(",EffectDuration: ");
      __sb.Append(EffectDuration);
      __sb.Append(",CooldownTime: ");
      __sb.Append(CooldownTime);
      __sb.Append(",DamageMultiplier: ");
      __sb.Append(DamageMultiplier);
      __sb.Append(",EffectRadius: ");
      __sb.Append(EffectRadius);
      __sb.Append(",EffectRadius2: ");
      __sb.Append(EffectRadius2);
      __sb.Append(",EffectOffset: ");
      __sb.Append(EffectOffset);
      __sb.Append(",EffectDistance: ");
      __sb.Append(EffectDistance);
      __sb.Append(",KnockbackDistance: ");
      __sb.Append(KnockbackDistance);
      __sb.Append(",KnockbackSpeed: ");
      __sb.Append(KnockbackSpeed);
      __sb.Append(",TargetRadius: ");
      __sb.Append(TargetRadius);
      __sb.Append(",TargetRadius2: ");
      __sb.Append(TargetRadius2);
      __sb.Append(",TargetOffset: ");
      __sb.Append(TargetOffset);
      __sb.Append(",TargetDistance: ");
      __sb.Append(TargetDistance);
      __sb.Append(",ActivationTime: ");
      __sb.Append(ActivationTime);
      __sb.Append(",CastDuration: ");
      __sb.Append(CastDuration);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
