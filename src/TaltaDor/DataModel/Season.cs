/*
 * Describes a season as an id, an optional list of planet ids, and a start and end timestamp, all
 * serialized through a Thrift protocol. The list has an __isset flag that its property setter
 * raises, so Write can tell a list that was never assigned from one that was. Read requires the
 * other three fields. The static Current property picks the season whose time window contains the
 * server time from the shared model's season table, and falls back to the entry keyed "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class Season : TAbstractBase, TBase
  {
    /// <summary>
    /// Assigning through PlanetIds, not directly to this field, is what raises __isset.planetIds.
    /// </summary>
    private List<string> _planetIds;

    public string SeasonId { get; set; }

    public List<string> PlanetIds
    {
      get
      {
        return _planetIds;
      }
      set
      {
        __isset.planetIds = true;
        this._planetIds = value;
      }
    }

    public long StartTime { get; set; }

    public long EndTime { get; set; }


    /// <summary>
    /// Presence flags for optional fields; only planetIds is optional here. As a struct it starts
    /// all false, and any assignment to PlanetIds, even null, sets its flag true.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool planetIds;
    }

    public Season() {
    }

    // The season whose time window holds the server's time now, else the default season.
    public static Season Current
    {
      get
      {
        long now = TimeUtility.ServerTs;
        // The window is half-open: with StartTime 100 and EndTime 200, a now of 100 matches and a
        // now of 200 does not. If windows overlap, the first season the dictionary's Values
        // enumeration yields wins.
        Season season = Model.Instance.Seasons.Values.FirstOrDefault(s => s.StartTime <= now && now < s.EndTime);
        // When no window matches, the "default" entry is used. If that key is absent, TryGetValue
        // leaves season null and Current returns null.
        if (season == null)
          Model.Instance.Seasons.TryGetValue("default", out season);
        return season;
      }
    }

    public void Read (TProtocol iprot)
    {
      // planetIds has no local flag because it is optional and its setter already records presence
      // in __isset.
      bool isset_seasonId = false;
      bool isset_startTime = false;
      bool isset_endTime = false;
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
            if (field.Type == TType.List) {
              {
                // Assigning through the property replaces any earlier list and marks
                // __isset.planetIds, even when the received list is empty.
                PlanetIds = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  PlanetIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              StartTime = iprot.ReadI64();
              isset_startTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              EndTime = iprot.ReadI64();
              isset_endTime = true;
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
      // Required fields are checked only after the whole struct is read, so StartTime and EndTime
      // must both have arrived as I64 values.
      if (!isset_seasonId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_startTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_endTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Season");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "seasonId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SeasonId);
      oprot.WriteFieldEnd();
      // The field is left out when the list is null or was never assigned; a reader then gets a
      // Season with PlanetIds null and its flag false.
      if (PlanetIds != null && __isset.planetIds) {
        field.Name = "planetIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PlanetIds.Count));
          foreach (string _iter10 in PlanetIds)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "startTime";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(StartTime);
      oprot.WriteFieldEnd();
      field.Name = "endTime";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(EndTime);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Season(");
      __sb.Append("SeasonId: ");
      __sb.Append(SeasonId);
      __sb.Append(",PlanetIds: ");
      // Append(object) on a List prints the list's type name rather than the planet ids.
      __sb.Append(PlanetIds);
      __sb.Append(",StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",EndTime: ");
      __sb.Append(EndTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
