/*
 * Carries a batch of game events, optionally tagged with a sequence number, to and from a Thrift
 * protocol. Read fills Events and, if present, SequenceNumber from the stream, and throws on input
 * that has no events list. Write emits the list as field 1, and emits the sequence number as field
 * 2 only when it was assigned and is non-null. The __isset flags record which optional field has
 * been set, and the SequenceNumber setter is the only place that raises its flag.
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
  public class EventList : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing store for the optional field 2, kept apart from the property so that the setter can
    /// mark the field as set.
    /// </summary>
    private SequenceNumber _sequenceNumber;

    public List<Event> Events { get; set; }

    public SequenceNumber SequenceNumber
    {
      get
      {
        return _sequenceNumber;
      }
      set
      {
        // Any assignment, including null, marks the field as set; Write still leaves it out when
        // the value is null.
        __isset.sequenceNumber = true;
        this._sequenceNumber = value;
      }
    }


    /// <summary>
    /// Presence flags exist only for optional fields; Events is required, so it has no flag here.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool sequenceNumber;
    }

    public EventList() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_events = false;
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
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 1 appears twice the last list
                // wins.
                Events = new List<Event>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Event _elem2 = null;
                  _elem2 = new Event();
                  _elem2.Read(iprot);
                  Events.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_events = true;
            } else { 
              // A field 1 of the wrong type is skipped, leaving isset_events false, so the read
              // ends in an exception.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SequenceNumber = new SequenceNumber();
              SequenceNumber.Read(iprot);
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
      // Example: a stream holding only field 2 and then the stop marker sets SequenceNumber and
      // still throws INVALID_DATA here.
      if (!isset_events)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "events";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Events must be non-null here, because its element count goes into the list header before
        // the elements are written.
        oprot.WriteListBegin(new TList(TType.Struct, Events.Count));
        foreach (Event _iter10 in Events)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      if (SequenceNumber != null && __isset.sequenceNumber) {
        field.Name = "sequenceNumber";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SequenceNumber.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EventList(");
      __sb.Append("Events: ");
      __sb.Append(Events);
      __sb.Append(",SequenceNumber: ");
      __sb.Append(SequenceNumber);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
