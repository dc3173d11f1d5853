/*
 * Holds one record of string identifiers, a list of string IDs, three integer counts, a target
 * string, two enum values and five optional fields, and moves it to and from a Thrift protocol
 * stream. Read walks the fields by numeric ID until the stop marker. It then demands that all nine
 * required IDs (1 to 8 and 13) arrived with the right wire type. The optional IDs 9 to 12 and 14
 * are assigned through property setters that raise matching __isset flags. Write emits IDs in
 * ascending order: required ones unconditionally, optional ones only when their flag is set and
 * the value is non-null.
 */
namespace TaltaDor.DataModel
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class MissionWave : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the five optional members. Their properties route writes through setters
    /// that record presence in __isset.
    /// </summary>
    private string _waveAnnouncement;
    private string _waveAnnouncePortrait;
    private string _progressAtlas;
    private string _progressIcon;
    /// <summary>
    /// Held by reference: the setter stores the caller's list, so later changes to that list appear
    /// in what Write emits.
    /// </summary>
    private List<int> _waveLevelModification;

    public string WaveGroupId { get; set; }

    public string WaveId { get; set; }

    /// <summary>
    /// Required on the wire. Write reads its Count unconditionally, so it must be non-null before
    /// Write is called.
    /// </summary>
    public List<string> EntityTypeIds { get; set; }

    public int UnitCount { get; set; }

    public int SpawnCount { get; set; }

    public int SpawnFrequency { get; set; }

    public string SpawnTarget { get; set; }

    /// <summary>
    /// Sent as its underlying int under ID 8. Read casts any received int back, including values
    /// with no named member.
    /// </summary>
    public SpawnType SpawnType { get; set; }

    public string WaveAnnouncement
    {
      get
      {
        return _waveAnnouncement;
      }
      set
      {
        // Any assignment raises the flag, including null, and Write additionally checks for null,
        // so a null value is still omitted. The same pattern holds for the other optional setters.
        __isset.waveAnnouncement = true;
        this._waveAnnouncement = value;
      }
    }

    public string WaveAnnouncePortrait
    {
      get
      {
        return _waveAnnouncePortrait;
      }
      set
      {
        __isset.waveAnnouncePortrait = true;
        this._waveAnnouncePortrait = value;
      }
    }

    public string ProgressAtlas
    {
      get
      {
        return _progressAtlas;
      }
      set
      {
        __isset.progressAtlas = true;
        this._progressAtlas = value;
      }
    }

    public string ProgressIcon
    {
      get
      {
        return _progressIcon;
      }
      set
      {
        __isset.progressIcon = true;
        this._progressIcon = value;
      }
    }

    /// <summary>
    /// Required even though it sits among the optional members: it is ID 13, and Read rejects a
    /// struct that lacks it.
    /// </summary>
    public WaveType WaveType { get; set; }

    public List<int> WaveLevelModification
    {
      get
      {
        return _waveLevelModification;
      }
      set
      {
        __isset.waveLevelModification = true;
        this._waveLevelModification = value;
      }
    }


    /// <summary>
    /// Presence flags exist only for the optional IDs 9 to 12 and 14. This class sets them but
    /// never clears them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool waveAnnouncement;
      public bool waveAnnouncePortrait;
      public bool progressAtlas;
      public bool progressIcon;
      public bool waveLevelModification;
    }

    public MissionWave()
    {
    }

    /// <summary>
    /// Takes the nine required values. The five optional members stay null with their flags false,
    /// so Write emits only required IDs until those members are assigned.
    /// </summary>
    public MissionWave(string waveGroupId, string waveId, List<string> entityTypeIds, int unitCount, int spawnCount, int spawnFrequency, string spawnTarget, SpawnType spawnType, WaveType waveType) : this()
    {
      this.WaveGroupId = waveGroupId;
      this.WaveId = waveId;
      this.EntityTypeIds = entityTypeIds;
      this.UnitCount = unitCount;
      this.SpawnCount = spawnCount;
      this.SpawnFrequency = spawnFrequency;
      this.SpawnTarget = spawnTarget;
      this.SpawnType = spawnType;
      this.WaveType = waveType;
    }

    /// <summary>
    /// Nothing is cleared before reading, so fields absent from the stream keep their previous
    /// values. A repeated ID replaces the earlier value, lists included.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // One local flag per required ID. Each becomes true only when its ID arrives with the
      // expected wire type, so a right ID with a wrong type counts as missing.
      bool isset_waveGroupId = false;
      bool isset_waveId = false;
      bool isset_entityTypeIds = false;
      bool isset_unitCount = false;
      bool isset_spawnCount = false;
      bool isset_spawnFrequency = false;
      bool isset_spawnTarget = false;
      bool isset_spawnType = false;
      bool isset_waveType = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Unknown IDs, and known IDs carrying another wire type, are skipped. This consumes their
        // bytes and keeps the loop aligned.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              WaveGroupId = iprot.ReadString();
              isset_waveGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              WaveId = iprot.ReadString();
              isset_waveId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, and the loop reads exactly the count
                // announced in the list header. A count of 0 yields an empty list that still
                // satisfies the requirement.
                EntityTypeIds = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  EntityTypeIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_entityTypeIds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              UnitCount = iprot.ReadI32();
              isset_unitCount = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SpawnCount = iprot.ReadI32();
              isset_spawnCount = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              SpawnFrequency = iprot.ReadI32();
              isset_spawnFrequency = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              SpawnTarget = iprot.ReadString();
              isset_spawnTarget = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so an out-of-range value becomes an unnamed SpawnType
              // value instead of failing.
              SpawnType = (SpawnType)iprot.ReadI32();
              isset_spawnType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              // Assigned through the property so that __isset.waveAnnouncement is raised. IDs 10
              // to 12 work the same way and have no local required flag.
              WaveAnnouncement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              WaveAnnouncePortrait = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              ProgressAtlas = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              ProgressIcon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              WaveType = (WaveType)iprot.ReadI32();
              isset_waveType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                // Optional list: assigning the property raises __isset.waveLevelModification, and
                // no required check follows for ID 14.
                WaveLevelModification = new List<int>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  int _elem5 = 0;
                  _elem5 = iprot.ReadI32();
                  WaveLevelModification.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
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
      // The checks run after ReadStructEnd in ID order, so the first missing required ID decides
      // which check throws. For example, a struct holding only IDs 1 and 2 throws INVALID_DATA at
      // the entityTypeIds check.
      if (!isset_waveGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_waveId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_entityTypeIds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_unitCount)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_spawnCount)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_spawnFrequency)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_spawnTarget)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_spawnType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_waveType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionWave");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "waveGroupId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WaveGroupId);
      oprot.WriteFieldEnd();
      field.Name = "waveId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WaveId);
      oprot.WriteFieldEnd();
      field.Name = "entityTypeIds";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and the current Count, and each element then
        // follows in list order. An empty list writes a header with count 0.
        oprot.WriteListBegin(new TList(TType.String, EntityTypeIds.Count));
        foreach (string _iter6 in EntityTypeIds)
        {
          oprot.WriteString(_iter6);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "unitCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(UnitCount);
      oprot.WriteFieldEnd();
      field.Name = "spawnCount";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpawnCount);
      oprot.WriteFieldEnd();
      field.Name = "spawnFrequency";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpawnFrequency);
      oprot.WriteFieldEnd();
      field.Name = "spawnTarget";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SpawnTarget);
      oprot.WriteFieldEnd();
      field.Name = "spawnType";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      // Enums go out as their underlying int, mirroring the cast in Read.
      oprot.WriteI32((int)SpawnType);
      oprot.WriteFieldEnd();
      // Optional strings are written only when both flagged and non-null. For example, setting
      // WaveAnnouncement to null raises its flag but still leaves ID 9 out.
      if (WaveAnnouncement != null && __isset.waveAnnouncement) {
        field.Name = "waveAnnouncement";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WaveAnnouncement);
        oprot.WriteFieldEnd();
      }
      if (WaveAnnouncePortrait != null && __isset.waveAnnouncePortrait) {
        field.Name = "waveAnnouncePortrait";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WaveAnnouncePortrait);
        oprot.WriteFieldEnd();
      }
      if (ProgressAtlas != null && __isset.progressAtlas) {
        field.Name = "progressAtlas";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProgressAtlas);
        oprot.WriteFieldEnd();
      }
      if (ProgressIcon != null && __isset.progressIcon) {
        field.Name = "progressIcon";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProgressIcon);
        oprot.WriteFieldEnd();
      }
      // WaveType is written here, after the optional IDs 9 to 12, so IDs leave in ascending order.
      // It is required, so no condition guards it.
      field.Name = "waveType";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)WaveType);
      oprot.WriteFieldEnd();
      // Example: with WaveLevelModification = [2, 5], this block writes ID 14 as an I32 list
      // header with count 2, followed by 2 and 5.
      if (WaveLevelModification != null && __isset.waveLevelModification) {
        field.Name = "waveLevelModification";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, WaveLevelModification.Count));
          foreach (int _iter7 in WaveLevelModification)
          {
            oprot.WriteI32(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read's loop depends on it to exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists are appended as objects, so the text shows the list type's ToString result rather than
    /// its elements. Null members append nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionWave(");
      __sb.Append("WaveGroupId: ");
      __sb.Append(WaveGroupId);
      __sb.Append(",WaveId: ");
      __sb.Append(WaveId);
      __sb.Append(",EntityTypeIds: ");
      __sb.Append(EntityTypeIds);
      __sb.Append(",UnitCount: ");
      __sb.Append(UnitCount);
      __sb.Append(",SpawnCount: ");
      __sb.Append(SpawnCount);
      __sb.Append(",SpawnFrequency: ");
      __sb.Append(SpawnFrequency);
      __sb.Append(",SpawnTarget: ");
      __sb.Append(SpawnTarget);
      __sb.Append(",SpawnType: ");
      __sb.Append(SpawnType);
      __sb.Append(",WaveAnnouncement: ");
      __sb.Append(WaveAnnouncement);
      __sb.Append(",WaveAnnouncePortrait: ");
      __sb.Append(WaveAnnouncePortrait);
      __sb.Append(",ProgressAtlas: ");
      __sb.Append(ProgressAtlas);
      __sb.Append(",ProgressIcon: ");
      __sb.Append(ProgressIcon);
      __sb.Append(",WaveType: ");
      __sb.Append(WaveType);
      __sb.Append(",WaveLevelModification: ");
      __sb.Append(WaveLevelModification);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
