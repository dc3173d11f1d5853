/*
 * Carries one reward tied to a mission unlock id (a reward type, a reward id and an integer value)
 * and moves it to and from a Thrift protocol. Read takes fields by numeric ID until the stop
 * marker and then requires that all four arrived. Write sends the same four IDs with matching wire
 * types, so Read accepts Write's output. ToString gives a one-line text form of the four values.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class MissionUnlockReward : TAbstractBase, TBase
  {
    public MissionUnlockReward() {
    }

    /// <summary>
    /// Sets all four properties, so Write has a value for each field; the parameterless constructor
    /// leaves both strings null.
    /// </summary>
    public MissionUnlockReward(string missionUnlockId, RewardType rewardType, string rewardId, int rewardValue) : this() {
      this.MissionUnlockId = missionUnlockId;
      this.RewardType = rewardType;
      this.RewardId = rewardId;
      this.RewardValue = rewardValue;
    }

    public string MissionUnlockId { get; set; }

    public RewardType RewardType { get; set; }

    public string RewardId { get; set; }

    public int RewardValue { get; set; }

    public void Read (TProtocol iprot)
    {
      // A flag is set only when its field arrives with the expected wire type; a field with the
      // wrong type is skipped and its flag stays false.
      bool isset_missionUnlockId = false;
      bool isset_rewardType = false;
      bool isset_rewardId = false;
      bool isset_rewardValue = false;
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
              this.MissionUnlockId = iprot.ReadString();
              isset_missionUnlockId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The wire holds a plain 32-bit integer, and the cast does not check it against
              // RewardType's members, so an unlisted number is stored as is.
              this.RewardType = (RewardType)iprot.ReadI32();
              isset_rewardType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              this.RewardId = iprot.ReadString();
              isset_rewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              this.RewardValue = iprot.ReadI32();
              isset_rewardValue = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so input carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after the whole struct is consumed; for example, input with IDs 1, 2 and
      // 3 but no 4 reads to the end and then throws INVALID_DATA.
      if (!isset_missionUnlockId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionUnlockReward");
      oprot.WriteStructBegin(struc);
      // One TField is reused, with name, type and ID reset before each WriteFieldBegin; these IDs
      // and types must match Read's cases, or Read skips the field and then throws.
      TField field = new TField();
      field.Name = "missionUnlockId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MissionUnlockId);
      oprot.WriteFieldEnd();
      field.Name = "rewardType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RewardType);
      oprot.WriteFieldEnd();
      field.Name = "rewardId";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(RewardId);
      oprot.WriteFieldEnd();
      field.Name = "rewardValue";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RewardValue);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appends the properties in declaration order; RewardType shows as its enum name, or as a
    /// number when it has no named member.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionUnlockReward(");
      __sb.Append("MissionUnlockId: ");
      __sb.Append(MissionUnlockId);
      __sb.Append(",RewardType: ");
      __sb.Append(RewardType);
      __sb.Append(",RewardId: ");
      __sb.Append(RewardId);
      __sb.Append(",RewardValue: ");
      __sb.Append(RewardValue);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
