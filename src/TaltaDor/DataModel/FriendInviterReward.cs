/*
 * Holds one threshold band, a low and a high integer, together with the reward type, identifier
 * and value tied to it, and moves it over a Thrift protocol. Read accepts fields 1 to 5 in any
 * order, skips anything it does not recognise, and throws unless all five arrived. Write emits the
 * same five IDs in ascending order. The numbering differs from FriendInviteeReward, where the
 * reward type is field 1 instead of field 3.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace TaltaDor.DataModel
{

  /// <summary>
  /// *
  ///  * Friend Inviter's reward
  ///  *
  /// </summary>
  [Serializable]
  public class FriendInviterReward : TAbstractBase, TBase
  {
    public FriendInviterReward()
    {
    }

    /// <summary>
    /// Both thresholds are stored exactly as given. Neither this constructor nor Read imposes any
    /// ordering between ThresholdLow and ThresholdHigh.
    /// </summary>
    public FriendInviterReward(int thresholdLow, int thresholdHigh, RewardType rewardType, string rewardId, int rewardValue) : this()
    {
      this.ThresholdLow = thresholdLow;
      this.ThresholdHigh = thresholdHigh;
      this.RewardType = rewardType;
      this.RewardId = rewardId;
      this.RewardValue = rewardValue;
    }

    /// <summary>
    /// threshold bands
    /// </summary>
    public int ThresholdLow { get; set; }

    public int ThresholdHigh { get; set; }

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
      bool isset_thresholdLow = false;
      bool isset_thresholdHigh = false;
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
        // For each ID, the value is taken only when the wire type matches. Otherwise the field is
        // skipped and stays unset, and a repeated ID overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ThresholdLow = iprot.ReadI32();
              isset_thresholdLow = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ThresholdHigh = iprot.ReadI32();
              isset_thresholdHigh = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any I32 is cast into RewardType unchecked, so a value with no named member still
              // passes the presence checks.
              RewardType = (RewardType)iprot.ReadI32();
              isset_rewardType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
              isset_rewardId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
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
      // The checks run in ID order once the struct has ended. The first missing field throws
      // INVALID_DATA, and the object keeps whatever values were read before that point.
      if (!isset_thresholdLow)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_thresholdHigh)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes all five fields unconditionally with one reused TField. The ID order matches the
    /// cases in Read's switch.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendInviterReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "thresholdLow";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ThresholdLow);
      oprot.WriteFieldEnd();
      field.Name = "thresholdHigh";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ThresholdHigh);
      oprot.WriteFieldEnd();
      field.Name = "rewardType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RewardType);
      oprot.WriteFieldEnd();
      field.Name = "rewardId";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(RewardId);
      oprot.WriteFieldEnd();
      field.Name = "rewardValue";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RewardValue);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, new FriendInviterReward(1, 5, t, "r", 10) gives
    /// "FriendInviterReward(ThresholdLow: 1,ThresholdHigh: 5,RewardType: " followed by t's name or
    /// number, then ",RewardId: r,RewardValue: 10)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FriendInviterReward(");
      __sb.Append("ThresholdLow: ");
      __sb.Append(ThresholdLow);
      __sb.Append(",ThresholdHigh: ");
      __sb.Append(ThresholdHigh);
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
