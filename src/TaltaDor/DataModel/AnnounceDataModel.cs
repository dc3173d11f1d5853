/*
 * Holds a URL string and a server-version string and moves them to and from a Thrift protocol
 * stream. Read fills both from field IDs 1 and 2 and throws if either is absent. Write always
 * emits both, and ToString renders them for display. Read and Write must agree on IDs and wire
 * types, because a field that arrives with an unexpected type is skipped rather than read.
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
  public class AnnounceDataModel : TAbstractBase, TBase
  {
    public string Url { get; set; }

    public string ServerVersion { get; set; }

    public AnnounceDataModel() {
    }

    /// <summary>
    /// Loops over incoming fields until the Stop marker and keeps local flags, so that presence is
    /// checked only after the whole struct has been consumed.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_url = false;
      bool isset_serverVersion = false;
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
            // A field with ID 1 but a non-string type is skipped, which leaves isset_url false, so
            // Read throws at the end.
            if (field.Type == TType.String) {
              Url = iprot.ReadString();
              isset_url = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              ServerVersion = iprot.ReadString();
              isset_serverVersion = true;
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
      // Both fields are required. A missing one raises INVALID_DATA even though the other property
      // may already have been assigned during this read.
      if (!isset_url)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_serverVersion)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Field 1 is written before field 2, with no null check, so a null property is passed straight
    /// to WriteString.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AnnounceDataModel");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "url";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Url);
      oprot.WriteFieldEnd();
      field.Name = "serverVersion";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServerVersion);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("AnnounceDataModel(");
      __sb.Append("Url: ");
      __sb.Append(Url);
      __sb.Append(",ServerVersion: ");
      __sb.Append(ServerVersion);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
