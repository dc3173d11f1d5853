/*
 * Holds a grid position as two required 16-bit coordinates, X in field 1 and Y in field 2. Read
 * accepts them in any order, skips fields with other IDs or types, and throws INVALID_DATA unless
 * both arrived. Write sends X and then Y.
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
  public class Position : TAbstractBase, TBase
  {
    /// <summary>
    /// Each coordinate is a short, so values lie between -32768 and 32767, and negative values
    /// travel as they are.
    /// </summary>
    public short X { get; set; }

    public short Y { get; set; }

    public Position() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_x = false;
      bool isset_y = false;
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
              // Example: fields sent as Y=4 and then X=-2 still give X=-2 and Y=4, because the
              // switch goes by ID and not by position in the stream.
              X = iprot.ReadI16();
              isset_x = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I16) {
              Y = iprot.ReadI16();
              isset_y = true;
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
      // Zero is a valid coordinate, so presence is judged by the flags and not by the values.
      if (!isset_x)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_y)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Position");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "x";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(X);
      oprot.WriteFieldEnd();
      field.Name = "y";
      field.Type = TType.I16;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Y);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Position(");
      __sb.Append("X: ");
      __sb.Append(X);
      __sb.Append(",Y: ");
      __sb.Append(Y);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
