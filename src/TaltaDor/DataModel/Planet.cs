/*
 * Holds a planet's id, name and asset key, plus an optional sprite name and preferred character
 * class, and reads or writes them as a Thrift struct. The three strings are required: Read throws
 * if any is missing, and Write always emits them. The two optional values are tracked by __isset
 * flags that their setters raise and that Write checks before emitting; the sprite name must also
 * be non-null. The display helpers in the other part of this partial class build on PlanetId,
 * PlanetAsset and SpriteName.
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
    public partial class Planet : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing stores for the optional values. Write them only through the properties so the
    /// matching flag follows.
    /// </summary>
    private string _spriteName;
    private TaltaDor.DataModel.CharacterClass _preferCharacterClass;

    /// <summary>
    /// Flags raised by any assignment, even of null or the default class, and read by Write.
    /// </summary>
    public Isset __isset;

    public Planet()
    {
    }

    /// <summary>
    /// Sets only the required strings, so the optional flags stay false until assigned.
    /// </summary>
    public Planet(string planetId, string planetName, string planetAsset) : this()
    {
      this.PlanetId = planetId;
      this.PlanetName = planetName;
      this.PlanetAsset = planetAsset;
    }

    public string PlanetId { get; set; }

    public string PlanetName { get; set; }

    public string PlanetAsset { get; set; }

    /// <summary>
    /// The setter flags the value even for null, but Write skips it while it is null. In that case
    /// IconSprite falls back to a name built from PlanetId.
    /// </summary>
    public string SpriteName
    {
      get
      {
        return _spriteName;
      }
      set
      {
        __isset.spriteName = true;
        this._spriteName = value;
      }
    }

    /// <summary>
    /// Stored and sent as its underlying int. It is emitted whenever flagged, including when it
    /// holds the default value.
    /// </summary>
    public TaltaDor.DataModel.CharacterClass PreferCharacterClass
    {
      get
      {
        return _preferCharacterClass;
      }
      set
      {
        __isset.preferCharacterClass = true;
        this._preferCharacterClass = value;
      }
    }

    [Serializable]
    public struct Isset {
      public bool spriteName;
      public bool preferCharacterClass;
    }

    /// <summary>
    /// Reads until Stop, keeps known IDs that arrive with the expected type, skips the rest, then
    /// requires the three strings. Optional values are assigned through their setters, so they come
    /// back flagged. Nothing is cleared before reading.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_planetId = false;
      bool isset_planetName = false;
      bool isset_planetAsset = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Cases are matched by ID, so listing the sprite name (5) before the class (4) changes
        // nothing.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              PlanetId = iprot.ReadString();
              isset_planetId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PlanetName = iprot.ReadString();
              isset_planetName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PlanetAsset = iprot.ReadString();
              isset_planetAsset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              SpriteName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // No range check on the cast, so unknown numbers pass through unchanged.
              PreferCharacterClass = (TaltaDor.DataModel.CharacterClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are read past and ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Runs only after the struct end, so a missing string fails the whole read with
      // INVALID_DATA. Values already read stay set.
      if (!isset_planetId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_planetName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_planetAsset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits IDs 1 to 5 in order: the three required strings, then the class if flagged, then the
    /// sprite name if flagged and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Planet");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "planetId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PlanetId);
      oprot.WriteFieldEnd();
      field.Name = "planetName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PlanetName);
      oprot.WriteFieldEnd();
      field.Name = "planetAsset";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PlanetAsset);
      oprot.WriteFieldEnd();
      // For the enum, the flag alone decides.
      if (__isset.preferCharacterClass) {
        field.Name = "preferCharacterClass";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PreferCharacterClass);
        oprot.WriteFieldEnd();
      }
      // The null test keeps a name that was flagged but left null out of the stream.
      if (SpriteName != null && __isset.spriteName) {
        field.Name = "spriteName";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpriteName);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows every value whether flagged or not.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Planet(");
      __sb.Append("PlanetId: ");
      __sb.Append(PlanetId);
      __sb.Append(",PlanetName: ");
      __sb.Append(PlanetName);
      __sb.Append(",PlanetAsset: ");
      __sb.Append(PlanetAsset);
      __sb.Append(",SpriteName: ");
      __sb.Append(SpriteName);
      __sb.Append(",PreferCharacterClass: ");
      __sb.Append(PreferCharacterClass);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
