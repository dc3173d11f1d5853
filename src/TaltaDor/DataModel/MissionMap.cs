/*
 * Carries one required string, MapAsset, over a Thrift protocol. Read takes it from field 1 and
 * fails if it never arrives with the string type, Write always emits it as field 1, and ToString
 * renders it.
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
  public class MissionMap : TAbstractBase, TBase
  {
    public string MapAsset { get; set; }

    public MissionMap() {
    }

    public void Read (TProtocol iprot)
    {
      // Becomes true only for a field 1 typed as a string; a mistyped field 1 is skipped and this
      // stays false.
      bool isset_mapAsset = false;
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
              MapAsset = iprot.ReadString();
              isset_mapAsset = true;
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
      // Runs after the stop marker, so a struct lacking MapAsset is fully consumed before
      // INVALID_DATA is thrown.
      if (!isset_mapAsset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MissionMap");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "mapAsset";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MapAsset);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MissionMap(");
      __sb.Append("MapAsset: ");
      __sb.Append(MapAsset);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
