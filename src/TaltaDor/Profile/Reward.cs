/*
 * Describes one reward as a Thrift struct with four required fields (type, id, value and main
 * situation) and one optional nested SkillState at id 4. Read fills the properties from the
 * stream, then rejects the struct if any required field was absent or arrived with the wrong wire
 * type. Write emits ids 1 to 5 in order and includes the skill state only when its setter was used
 * with a non-null value. The __isset flag carries that choice from the setter to Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.DataModel;

namespace TaltaDor.Profile
{
  [Serializable]
  public class Reward : TAbstractBase, TBase
  {
    /// <summary>
    /// Kept private so that every assignment passes through the setter that raises
    /// __isset.skillState.
    /// </summary>
    private SkillState _skillState;

    public RewardType RewardType { get; set; }

    public string RewardId { get; set; }

    public int RewardValue { get; set; }

    public SkillState SkillState
    {
      get
      {
        return _skillState;
      }
      set
      {
        __isset.skillState = true;
        this._skillState = value;
      }
    }

    public RewardSituation MainSituation { get; set; }


    /// <summary>
    /// Only skillState needs a flag: the other fields are required and always written.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool skillState;
    }

    public Reward() {
    }

    /// <summary>
    /// Required fields are tracked in locals rather than in __isset, so every call demands each
    /// required field in this stream. Fields absent from the stream keep whatever the instance held
    /// before.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_rewardType = false;
      bool isset_rewardId = false;
      bool isset_rewardValue = false;
      bool isset_mainSituation = false;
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
              // The i32 is cast straight to the enum, so a number the enum does not name is kept
              // rather than rejected; for example, 99 becomes (RewardType)99.
              RewardType = (RewardType)iprot.ReadI32();
              isset_rewardType = true;
            } else { 
              // A wrong wire type for field 1 is skipped. It leaves isset_rewardType false and so
              // ends in the exception below.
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
          case 4:
            if (field.Type == TType.Struct) {
              // The nested Read consumes its own fields and Stop marker, which leaves this loop at
              // the next field of Reward.
              SkillState = new SkillState();
              SkillState.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              MainSituation = (RewardSituation)iprot.ReadI32();
              isset_mainSituation = true;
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
      // These checks run after ReadStructEnd, so the struct is fully consumed before a missing
      // required field raises INVALID_DATA.
      if (!isset_rewardType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rewardValue)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_mainSituation)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Reward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "rewardType";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Enums go out as their underlying i32, matching the cast in Read.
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
      if (SkillState != null && __isset.skillState) {
        field.Name = "skillState";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        SkillState.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // mainSituation follows the optional field so that ids stay ascending; Read does not depend
      // on this order.
      field.Name = "mainSituation";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)MainSituation);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Reward(");
      __sb.Append("RewardType: ");
      __sb.Append(RewardType);
      __sb.Append(",RewardId: ");
      __sb.Append(RewardId);
      __sb.Append(",RewardValue: ");
      __sb.Append(RewardValue);
      __sb.Append(",SkillState: ");
      // A null SkillState appends nothing. Otherwise the nested struct's own ToString is used.
      __sb.Append(SkillState);
      __sb.Append(",MainSituation: ");
      __sb.Append(MainSituation);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
