/*
 * Holds the reward for a friend invitee, made of a reward type, an identifier and an integer
 * value, and serialises it over a Thrift protocol. Read requires field IDs 1 to 3 and skips
 * anything else. Write always emits those IDs in that order, so each method accepts what the other
 * produces.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace TaltaDor.DataModel
{

  /// <summary>
  /// *
  ///  * Friend Invitee's reward
  ///  *
  /// </summary>
  [Serializable]
  public class FriendInviteeReward : TAbstractBase, TBase
  {
    public FriendInviteeReward()
    {
    }

    public FriendInviteeReward(RewardType rewardType, string rewardId, int rewardValue) : this()
    {
      this.RewardType = rewardType;
      this.RewardId = rewardId;
      this.RewardValue = rewardValue;
    }

    /// <summary>
    /// 
    /// <seealso cref="RewardType"/>
    /// </summary>
    public RewardType RewardType { get; set; }

    public string RewardId { get; set; }

    /// <summary>
    /// if reward type is COMMON or PREMIUM, rewardValue represents amount
    ///  * if reward type is PET, rewardValue represents pet's level
    /// </summary>
    public int RewardValue { get; set; }

    public void Read (TProtocol iprot)
    {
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
        // A mismatched wire type or an unknown ID is skipped, and a repeated ID overwrites the
        // earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The enum travels as its I32 number. The C# cast keeps any integer, including one
              // that matches no named RewardType member.
              RewardType = (RewardType)iprot.ReadI32();
              isset_rewardType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
              isset_rewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RewardValue = iprot.ReadI32();
              isset_rewardValue = true;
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
      // These checks run only after ReadStructEnd. An incomplete struct throws INVALID_DATA, and
      // the fields read before the failure stay assigned.
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendInviteeReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "rewardType";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The enum is written as its underlying integer, which is the inverse of the cast in Read.
      oprot.WriteI32((int)RewardType);
      oprot.WriteFieldEnd();
      field.Name = "rewardId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(RewardId);
      oprot.WriteFieldEnd();
      field.Name = "rewardValue";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RewardValue);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appending RewardType prints the enum member's name, or the bare number when the value
    /// matches no member.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FriendInviteeReward(");
      __sb.Append("RewardType: ");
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
