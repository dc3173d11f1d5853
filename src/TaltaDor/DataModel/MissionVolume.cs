/*
 * Holds one record of two string identifiers, four integer coordinates and an optional string, and
 * moves it to and from a Thrift protocol stream. Read consumes fields by numeric ID until the stop
 * marker, then requires IDs 1 through 6 to have arrived. Write emits the same IDs in ascending
 * order and adds ID 7 only when DefaultEnabled was assigned and is non-null. The __isset flag
 * links the two: the DefaultEnabled setter raises it, Read raises it by assigning through that
 * setter, and Write checks it.
 */
namespace TaltaDor.DataModel
{
  using System;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class MissionVolume : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing store for optional field ID 7, so that the setter can record presence in __isset.
    /// </summary>
    private string _defaultEnabled;

    public string WaveGroupId { get; set; }

    public string VolumeId { get; set; }

    public int X1 { get; set; }

    public int Y1 { get; set; }

    public int X2 { get; set; }

    public int Y2 { get; set; }

    public string DefaultEnabled
    {
      get
      {
        return _defaultEnabled;
      }
      set
      {
        // Any assignment raises the flag, including null. Write still omits a null value, so both
        // conditions matter.
        __isset.defaultEnabled = true;
        this._defaultEnabled = value;
      }
    }


    /// <summary>
    /// Presence flags exist only for optional fields. Required fields need none, because Read
    /// checks them with locals and Write emits them unconditionally. This class sets the flag but
    /// never clears it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool defaultEnabled;
    }

    public MissionVolume()
    {
    }

    /// <summary>
    /// Takes every required value and leaves DefaultEnabled unset, so a fresh instance writes only
    /// IDs 1 to 6 until that property is assigned.
    /// </summary>
    public MissionVolume(string waveGroupId, string volumeId, int x1, int y1, int x2, int y2) : this()
    {
      this.WaveGroupId = waveGroupId;
      this.VolumeId = volumeId;
      this.X1 = x1;
      this.Y1 = y1;
      this.X2 = x2;
      this.Y2 = y2;
    }

    /// <summary>
    /// Nothing is reset before reading. Any field absent from the stream keeps its earlier value,
    /// and a repeated ID overwrites the earlier read.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_waveGroupId = false;
      bool isset_volumeId = false;
      bool isset_x1 = false;
      bool isset_y1 = false;
      bool isset_x2 = false;
      bool isset_y2 = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Unknown IDs, and known IDs with an unexpected wire type, are skipped rather than
        // failing. Their bytes are consumed, so the loop stays aligned with the stream.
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
              VolumeId = iprot.ReadString();
              isset_volumeId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              X1 = iprot.ReadI32();
              isset_x1 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Y1 = iprot.ReadI32();
              isset_y1 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              X2 = iprot.ReadI32();
              isset_x2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Y2 = iprot.ReadI32();
              isset_y2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              // Assigning through the property also raises __isset.defaultEnabled, so a
              // read-then-write round trip emits ID 7 again.
              DefaultEnabled = iprot.ReadString();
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
      // The required checks run only after the whole struct is consumed, and each local flag is
      // true only when its ID arrived with the expected type. For example, if ID 3 arrives typed
      // as a string, it is skipped and isset_x1 stays false. This sequence then throws
      // INVALID_DATA when it reaches the X1 check.
      if (!isset_waveGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_volumeId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_x1)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_y1)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_x2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_y2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionVolume");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "waveGroupId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WaveGroupId);
      oprot.WriteFieldEnd();
      field.Name = "volumeId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(VolumeId);
      oprot.WriteFieldEnd();
      field.Name = "x1";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(X1);
      oprot.WriteFieldEnd();
      field.Name = "y1";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Y1);
      oprot.WriteFieldEnd();
      field.Name = "x2";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(X2);
      oprot.WriteFieldEnd();
      field.Name = "y2";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Y2);
      oprot.WriteFieldEnd();
      // Example: new MissionVolume("a", "b", 0, 0, 4, 4) writes IDs 1 to 6 and then the stop
      // marker. After DefaultEnabled = "x", the same call also writes ID 7.
      if (DefaultEnabled != null && __isset.defaultEnabled) {
        field.Name = "defaultEnabled";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DefaultEnabled);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null string appends nothing, so an unset DefaultEnabled shows as an empty value after its
    /// label.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionVolume(");
      __sb.Append("WaveGroupId: ");
      __sb.Append(WaveGroupId);
      __sb.Append(",VolumeId: ");
      __sb.Append(VolumeId);
      __sb.Append(",X1: ");
      __sb.Append(X1);
      __sb.Append(",Y1: ");
      __sb.Append(Y1);
      __sb.Append(",X2: ");
      __sb.Append(X2);
      __sb.Append(",Y2: ");
      __sb.Append(Y2);
      __sb.Append(",DefaultEnabled: ");
      __sb.Append(DefaultEnabled);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
