/*
 * Carries four required values for a mission unlock: a season id, a mastery level, a list of
 * planet ids and a boss planet id. Read fills each property from its field ID, 1 to 4, then throws
 * INVALID_DATA if any of them never arrived with the expected type. Write emits all four
 * unconditionally in ID order, and ToString renders them for logs.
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
  public class MissionUnlock : TAbstractBase, TBase
  {
    public string SeasonId { get; set; }

    public int MasteryLevel { get; set; }

    public List<string> PlanetIds { get; set; }

    public string BossPlanetId { get; set; }

    public MissionUnlock() {
    }

    public void Read (TProtocol iprot)
    {
      // One flag per required field, set only when that field arrives with the matching wire type.
      bool isset_seasonId = false;
      bool isset_masteryLevel = false;
      bool isset_planetIds = false;
      bool isset_bossPlanetId = false;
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
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MasteryLevel = iprot.ReadI32();
              isset_masteryLevel = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 3 appears twice only the
                // later list survives. The count from the list header drives the loop, and an
                // empty list still counts as present.
                PlanetIds = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i0 = 0; _i0 < _list0.Count; ++_i0)
                {
                  string _elem0;
                  _elem0 = iprot.ReadString();
                  PlanetIds.Add(_elem0);
                }
                iprot.ReadListEnd();
              }
              isset_planetIds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BossPlanetId = iprot.ReadString();
              isset_bossPlanetId = true;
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
      // The checks run in field order, so when several fields are missing the exception comes from
      // the first one, SeasonId.
      if (!isset_seasonId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_masteryLevel)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_planetIds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_bossPlanetId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Every field is written with no presence test, so PlanetIds must be non-null before Write is
    /// called, because both Count and the foreach dereference it.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionUnlock");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "seasonId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SeasonId);
      oprot.WriteFieldEnd();
      field.Name = "masteryLevel";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MasteryLevel);
      oprot.WriteFieldEnd();
      field.Name = "planetIds";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and the count ahead of the elements. For
        // example, three ids give a header of (String, 3) followed by three strings, and Read's
        // loop depends on that count.
        oprot.WriteListBegin(new TList(TType.String, PlanetIds.Count));
        foreach (string _iter0 in PlanetIds)
        {
          oprot.WriteString(_iter0);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "bossPlanetId";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(BossPlanetId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionUnlock(");
      __sb.Append("SeasonId: ");
      __sb.Append(SeasonId);
      __sb.Append(",MasteryLevel: ");
      __sb.Append(MasteryLevel);
      __sb.Append(",PlanetIds: ");
      // Append(object) on a List prints the list's type name, not its elements.
      __sb.Append(PlanetIds);
      __sb.Append(",BossPlanetId: ");
      __sb.Append(BossPlanetId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
