/*
 * Holds one rarity's level and upgrade settings and converts it to and from a Thrift protocol
 * stream. Rarity and MaxLevel are plain properties: Write always emits them and Read demands them.
 * The other six go through setters that also raise a flag in __isset, and Write emits only the
 * flagged ones. Read walks the incoming fields until the stop marker and assigns through those
 * same setters, so reading and then writing keeps the same optional fields present.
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
  public class RarityEntry : TAbstractBase, TBase
  {
    /// <summary>
    /// There is no presence flag here, so Write emits this even when it still holds the default
    /// from the parameterless constructor.
    /// </summary>
    public Rarity Rarity { get; set; }

    public int MaxLevel { get; set; }

    /// <summary>
    /// Each optional setter below raises its flag before storing, and no setter ever lowers it.
    /// Assigning 0, for example BaseStaminaUpdate = 0, still marks field 3 present, and Write sends
    /// it with value 0.
    /// </summary>
    private int _baseStaminaUpdate;
    public int BaseStaminaUpdate
    {
      get
      {
        return _baseStaminaUpdate;
      }
      set
      {
        __isset.baseStaminaUpdate = true;
        this._baseStaminaUpdate = value;
      }
    }

    private int _baseAttackUpdate;
    public int BaseAttackUpdate
    {
      get
      {
        return _baseAttackUpdate;
      }
      set
      {
        __isset.baseAttackUpdate = true;
        this._baseAttackUpdate = value;
      }
    }

    private int _dupeLimit;
    public int DupeLimit
    {
      get
      {
        return _dupeLimit;
      }
      set
      {
        __isset.dupeLimit = true;
        this._dupeLimit = value;
      }
    }

    private int _dupeMaxLevelUpdate;
    public int DupeMaxLevelUpdate
    {
      get
      {
        return _dupeMaxLevelUpdate;
      }
      set
      {
        __isset.dupeMaxLevelUpdate = true;
        this._dupeMaxLevelUpdate = value;
      }
    }

    /// <summary>
    /// The setter raises the flag even when given null. Write then still leaves field 7 out,
    /// because it also checks for null.
    /// </summary>
    private List<int> _costToPrestige;
    public List<int> CostToPrestige
    {
      get
      {
        return _costToPrestige;
      }
      set
      {
        __isset.costToPrestige = true;
        this._costToPrestige = value;
      }
    }

    private int _costToTranscend;
    public int CostToTranscend
    {
      get
      {
        return _costToTranscend;
      }
      set
      {
        __isset.costToTranscend = true;
        this._costToTranscend = value;
      }
    }


    /// <summary>
    /// Public flags for the six optional fields. Clearing one by hand drops that field from Write
    /// while its stored value stays readable.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool baseStaminaUpdate;
      public bool baseAttackUpdate;
      public bool dupeLimit;
      public bool dupeMaxLevelUpdate;
      public bool costToPrestige;
      public bool costToTranscend;
    }

    public RarityEntry() {
    }

    /// <summary>
    /// Sets only the two required values and leaves every optional flag false, so Write emits just
    /// fields 1 and 2 plus the stop marker.
    /// </summary>
    public RarityEntry(Rarity rarity, int maxLevel) : this() {
      this.Rarity = rarity;
      this.MaxLevel = maxLevel;
    }

    public void Read (TProtocol iprot)
    {
      // These locals record which required fields arrived during this one call. They are separate
      // from __isset, which has no entries for them.
      bool isset_rarity = false;
      bool isset_maxLevel = false;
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
            if (field.Type == TType.I32) {
              // The integer read is cast directly to Rarity, so any value is stored, whether or
              // not the enum names it.
              Rarity = (Rarity)iprot.ReadI32();
              isset_rarity = true;
            } else { 
              // If a known ID arrives with an unexpected wire type, it is skipped rather than
              // rejected, and the property and its flag keep their previous state.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MaxLevel = iprot.ReadI32();
              isset_maxLevel = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BaseStaminaUpdate = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              BaseAttackUpdate = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              DupeLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              DupeMaxLevelUpdate = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // Each occurrence of field 7 replaces the whole list. The loop reads exactly the
                // element count given in the list header.
                CostToPrestige = new List<int>();
                TList _list195 = iprot.ReadListBegin();
                for( int _i196 = 0; _i196 < _list195.Count; ++_i196)
                {
                  int _elem197 = 0;
                  _elem197 = iprot.ReadI32();
                  CostToPrestige.Add(_elem197);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              CostToTranscend = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised IDs are skipped, so a stream that carries extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // This check runs only after the whole struct has been consumed. By the time the exception
      // is thrown, earlier fields may already have overwritten this object's properties.
      if (!isset_rarity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_maxLevel)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields are written in ID order from 1 to 8, with IDs matching the cases in Read so the two
    /// stay compatible.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RarityEntry");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field. Its name, type and ID are each overwritten
      // before every WriteFieldBegin.
      TField field = new TField();
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "maxLevel";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxLevel);
      oprot.WriteFieldEnd();
      if (__isset.baseStaminaUpdate) {
        field.Name = "baseStaminaUpdate";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BaseStaminaUpdate);
        oprot.WriteFieldEnd();
      }
      if (__isset.baseAttackUpdate) {
        field.Name = "baseAttackUpdate";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BaseAttackUpdate);
        oprot.WriteFieldEnd();
      }
      if (__isset.dupeLimit) {
        field.Name = "dupeLimit";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DupeLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.dupeMaxLevelUpdate) {
        field.Name = "dupeMaxLevelUpdate";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DupeMaxLevelUpdate);
        oprot.WriteFieldEnd();
      }
      // Both the flag and a non-null list are required. A list assigned as null is skipped, not
      // written as empty.
      if (CostToPrestige != null && __isset.costToPrestige) {
        field.Name = "costToPrestige";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the current count. Changing the list between this
          // call and the loop would mismatch the header.
          oprot.WriteListBegin(new TList(TType.I32, CostToPrestige.Count));
          foreach (int _iter198 in CostToPrestige)
          {
            oprot.WriteI32(_iter198);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.costToTranscend) {
        field.Name = "costToTranscend";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CostToTranscend);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the while loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field whether or not its flag is set, so unset optional values appear as 0.
    /// CostToPrestige goes through List's own ToString, which shows the type name rather than the
    /// elements, and a null list prints as nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RarityEntry(");
      __sb.Append("Rarity: ");
      __sb.Append(Rarity);
      __sb.Append(",MaxLevel: ");
      __sb.Append(MaxLevel);
      __sb.Append(",BaseStaminaUpdate: ");
      __sb.Append(BaseStaminaUpdate);
      __sb.Append(",BaseAttackUpdate: ");
      __sb.Append(BaseAttackUpdate);
      __sb.Append(",DupeLimit: ");
      __sb.Append(DupeLimit);
      __sb.Append(",DupeMaxLevelUpdate: ");
      __sb.Append(DupeMaxLevelUpdate);
      __sb.Append(",CostToPrestige: ");
      __sb.Append(CostToPrestige);
      __sb.Append(",CostToTranscend: ");
      __sb.Append(CostToTranscend);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
