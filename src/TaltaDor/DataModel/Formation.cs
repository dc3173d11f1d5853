/*
 * Holds one formation record, made of two string identifiers and an integer grid position, and
 * moves it to and from a Thrift protocol stream. Read consumes fields by numeric ID until the stop
 * marker and then insists that all four were present. Write emits the same four IDs in order 1 to
 * 4, so whatever Write produces, Read accepts. ToString gives a one-line text form of the values.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace TaltaDor.DataModel
{

  /// <summary>
  /// *
  ///  * Formation
  ///  *
  /// </summary>
  [Serializable]
  public class Formation : TAbstractBase, TBase
  {
    public Formation()
    {
    }

    /// <summary>
    /// Sets all four values that Read treats as required, so an object built here passes Read's
    /// presence checks once written out and read back.
    /// </summary>
    public Formation(string formationGroupId, string formationId, int gridX, int gridY) : this()
    {
      this.FormationGroupId = formationGroupId;
      this.FormationId = formationId;
      this.GridX = gridX;
      this.GridY = gridY;
    }

    public string FormationGroupId { get; set; }

    public string FormationId { get; set; }

    public int GridX { get; set; }

    public int GridY { get; set; }

    /// <summary>
    /// Fields may arrive in any order. A recognised ID is stored only when its wire type matches,
    /// and a repeated ID overwrites the value read earlier.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_formationGroupId = false;
      bool isset_formationId = false;
      bool isset_gridX = false;
      bool isset_gridY = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID with the wrong wire type, or an unknown ID, is skipped rather than rejected,
        // so streams carrying extra fields still read. A skipped field counts as absent for the
        // checks below.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              FormationGroupId = iprot.ReadString();
              isset_formationGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              FormationId = iprot.ReadString();
              isset_formationId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              GridX = iprot.ReadI32();
              isset_gridX = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              GridY = iprot.ReadI32();
              isset_gridY = true;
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
      // These checks run only after the whole struct is consumed. A missing field throws
      // INVALID_DATA, while the properties already read keep their new values.
      if (!isset_formationGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_formationId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gridX)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gridY)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes every field unconditionally. The single TField instance is reused, with its name,
    /// type and ID reset before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Formation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "formationGroupId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(FormationGroupId);
      oprot.WriteFieldEnd();
      field.Name = "formationId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(FormationId);
      oprot.WriteFieldEnd();
      field.Name = "gridX";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GridX);
      oprot.WriteFieldEnd();
      field.Name = "gridY";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GridY);
      oprot.WriteFieldEnd();
      // This stop marker is what ends Read's loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, new Formation("g", "f", 2, 3) gives "Formation(FormationGroupId: g,FormationId:
    /// f,GridX: 2,GridY: 3)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Formation(");
      __sb.Append("FormationGroupId: ");
      __sb.Append(FormationGroupId);
      __sb.Append(",FormationId: ");
      __sb.Append(FormationId);
      __sb.Append(",GridX: ");
      __sb.Append(GridX);
      __sb.Append(",GridY: ");
      __sb.Append(GridY);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
