/*
 * Carries a two-field record, a string OldSkinId and an integer Rarity, over a Thrift protocol.
 * Write sends field 1 as a string and field 2 as I32, then a stop marker. Read loops over field
 * headers until that stop, keeps the fields whose ID and type match and skips the rest. It throws
 * INVALID_DATA if either field never arrived.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.DataModel
{
  [Serializable]
  public class SkinMigrationLookup : TAbstractBase, TBase {
    public SkinMigrationLookup() {
    }

    /// <summary>
    /// The arguments follow field IDs 1 and 2, and neither is checked.
    /// </summary>
    public SkinMigrationLookup(string oldSkinId, int rarity) : this() {
      this.OldSkinId = oldSkinId;
      this.Rarity = rarity;
    }

    public string OldSkinId { get; set; }

    public int Rarity { get; set; }

    /// <summary>
    /// Fields may arrive in either order. A field with the wrong wire type is skipped and its flag
    /// stays false. For example, Rarity sent as a string makes the final check throw even though
    /// the stream itself parsed.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_oldSkinId = false;
      bool isset_rarity = false;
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
              OldSkinId = iprot.ReadString();
              isset_oldSkinId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rarity = iprot.ReadI32();
              isset_rarity = true;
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
      // OldSkinId is checked first, so a stream missing both fields fails on it.
      if (!isset_oldSkinId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_rarity)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes both fields unconditionally, passing OldSkinId to WriteString as it is. These ID and
    /// type pairs must stay equal to the ones Read's switch expects.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkinMigrationLookup");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "oldSkinId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(OldSkinId);
      oprot.WriteFieldEnd();
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rarity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null OldSkinId renders as empty, for example SkinMigrationLookup(OldSkinId: ,Rarity: 3).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkinMigrationLookup(");
      __sb.Append("OldSkinId: ");
      __sb.Append(OldSkinId);
      __sb.Append(",Rarity: ");
      __sb.Append(Rarity);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
