/*
 * Defines a Thrift-serializable reward record with four required fields: a group id string, a
 * reward type enum, a reward id string and an integer value. Read rebuilds the properties from a
 * protocol stream, matching each field by its numeric id. It rejects the struct if any of the four
 * fields was absent. Write emits all four fields in id order, followed by a stop marker. The field
 * ids and wire types in Read and Write must agree with each other and with any peer exchanging the
 * same data.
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
  /// main class for all the story rewards to use
  /// </summary>
  [Serializable]
  public class StoryReward : TAbstractBase, TBase {
    /// <summary>
    /// Represents the story reward group id
    /// </summary>
    public string RewardsGroupId { get; set; }

    /// <summary>
    /// The reward type
    /// </summary>
    /// <seealso cref="RewardType"/>
    public RewardType RewardType { get; set; }

    /// <summary>
    /// Represents a reward id
    /// </summary>
    public string RewardId { get; set; }

    /// <summary>
    /// Reward value
    /// </summary>
    public int RewardValue { get; set; }

    /// <summary>
    /// Leaves the strings null and the integers zero; Read fills the properties in afterwards.
    /// </summary>
    public StoryReward() {
    }

    public StoryReward(string rewardsGroupId, RewardType rewardType, string rewardId, int rewardValue) : this() {
      this.RewardsGroupId = rewardsGroupId;
      this.RewardType = rewardType;
      this.RewardId = rewardId;
      this.RewardValue = rewardValue;
    }

    public void Read (TProtocol iprot)
    {
      // These flags record which fields actually arrived, because a property's default value alone
      // cannot tell a missing field from a sent zero.
      bool isset_rewardsGroupId = false;
      bool isset_rewardType = false;
      bool isset_rewardId = false;
      bool isset_rewardValue = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop field marks the end of the struct, so it ends the loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              RewardsGroupId = iprot.ReadString();
              isset_rewardsGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast does no range check, so any received integer is accepted even if
              // RewardType defines no member for it.
              RewardType = (RewardType)iprot.ReadI32();
              isset_rewardType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
              isset_rewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RewardValue = iprot.ReadI32();
              isset_rewardValue = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so data carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after ReadStructEnd, so the whole struct is consumed before INVALID_DATA
      // is thrown, and properties read before the failure stay set.
      if (!isset_rewardsGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StoryReward");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused, with its name, type and id overwritten before each field.
      TField field = new TField();
      field.Name = "rewardsGroupId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(RewardsGroupId);
      oprot.WriteFieldEnd();
      field.Name = "rewardType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The enum is written as its integer value, matching the cast in Read.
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
      // The stop marker is what Read's loop waits for to finish.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces text such as "StoryReward(RewardsGroupId: g1,RewardType: &lt;name&gt;,RewardId:
    /// r7,RewardValue: 5)", with the enum printed by its member name.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoryReward(");
      __sb.Append("RewardsGroupId: ");
      __sb.Append(this.RewardsGroupId);
      __sb.Append(",RewardType: ");
      __sb.Append(this.RewardType);
      __sb.Append(",RewardId: ");
      __sb.Append(this.RewardId);
      __sb.Append(",RewardValue: ");
      __sb.Append(this.RewardValue);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
