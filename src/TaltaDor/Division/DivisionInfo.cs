/*
 * Identifies a division by its season, tier and division IDs, and carries those three strings as
 * required fields 1 to 3 of a Thrift struct. Read assigns each field whose wire type is String and
 * skips everything else. After the struct ends, it throws INVALID_DATA if any of the three never
 * arrived. Write sends all three in ID order without checking them, and ToString lists them in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Division
{
  [Serializable]
  public class DivisionInfo : TAbstractBase, TBase
  {
    public string SeasonId { get; set; }

    public string TierId { get; set; }

    public string DivisionId { get; set; }

    public DivisionInfo() {
    }

    public void Read (TProtocol iprot)
    {
      // These flags exist only for one Read call, so each Read starts its presence tracking from
      // scratch.
      bool isset_seasonId = false;
      bool isset_tierId = false;
      bool isset_divisionId = false;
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
              SeasonId = iprot.ReadString();
              isset_seasonId = true;
            } else { 
              // If one of these ID fields is sent with another wire type, it is skipped, its flag
              // stays false and the checks below reject the struct.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              TierId = iprot.ReadString();
              isset_tierId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              DivisionId = iprot.ReadString();
              isset_divisionId = true;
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
      // The checks run only after ReadStructEnd, so the whole struct is consumed even when it
      // turns out to be incomplete.
      if (!isset_seasonId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_tierId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_divisionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DivisionInfo");
      oprot.WriteStructBegin(struc);
      // The same TField instance is refilled for each of the three fields before it is passed to
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "seasonId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SeasonId);
      oprot.WriteFieldEnd();
      field.Name = "tierId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(TierId);
      oprot.WriteFieldEnd();
      field.Name = "divisionId";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DivisionId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DivisionInfo(");
      __sb.Append("SeasonId: ");
      __sb.Append(SeasonId);
      __sb.Append(",TierId: ");
      __sb.Append(TierId);
      __sb.Append(",DivisionId: ");
      __sb.Append(DivisionId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
