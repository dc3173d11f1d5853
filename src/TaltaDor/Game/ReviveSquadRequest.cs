/*
 * Asks to revive a squad, carrying a required BattleEnergy amount as an I16 in field 1. Read
 * throws INVALID_DATA if that field is absent or has a different wire type. Write always sends the
 * current value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Game
{
  [Serializable]
  public class ReviveSquadRequest : TAbstractBase, TBase
  {
    /// <summary>
    /// This is a short, so the amount is limited to -32768 through 32767, and no check on sign or
    /// range is made here.
    /// </summary>
    public short BattleEnergy { get; set; }

    public ReviveSquadRequest() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_battleEnergy = false;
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
            if (field.Type == TType.I16) {
              // If field 1 repeats, each read overwrites the previous one, so the final occurrence
              // decides the value.
              BattleEnergy = iprot.ReadI16();
              isset_battleEnergy = true;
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
      if (!isset_battleEnergy)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReviveSquadRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "battleEnergy";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(BattleEnergy);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ReviveSquadRequest(");
      __sb.Append("BattleEnergy: ");
      __sb.Append(BattleEnergy);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
