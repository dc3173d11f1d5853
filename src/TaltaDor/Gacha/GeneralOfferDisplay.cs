/*
 * Holds the display data for a gacha offer and moves it to and from a Thrift protocol stream. That
 * data is an id, a prefab asset, a title, a description, a list of skin and skill ids and an
 * optional text map. Read walks the tagged fields until the stop marker, keeps each field whose ID
 * and wire type match, and skips the rest. It then throws if any of the five required fields never
 * arrived. Write always emits fields 1 to 5, and emits the text map (field 6) only when it is
 * flagged and non-null. PremiumGachaOffer embeds this struct as its field 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace TaltaDor.Gacha
{
  [Serializable]
  public class GeneralOfferDisplay : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing store for OtherText, kept separate so the property setter can raise the presence
    /// flag.
    /// </summary>
    private Dictionary<string, string> _otherText;

    public string GachaId { get; set; }

    public string PrefabAsset { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public List<string> SkinsAndSkills { get; set; }

    /// <summary>
    /// Any assignment marks the map present, even an assignment of null, so the flag alone does not
    /// guarantee a value; Write therefore checks both.
    /// </summary>
    public Dictionary<string, string> OtherText
    {
      get
      {
        return _otherText;
      }
      set
      {
        __isset.otherText = true;
        this._otherText = value;
      }
    }


    /// <summary>
    /// Presence flags exist only for optional fields. Required fields are checked through locals
    /// inside Read instead. A new instance starts with every flag false.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool otherText;
    }

    public GeneralOfferDisplay() {
    }

    /// <summary>
    /// The stream must be positioned at the start of this struct. Fields may come in any order, and
    /// a repeated ID overwrites the earlier value. Reading into a used instance replaces only the
    /// fields found in the stream; the others keep their old values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_gachaId = false;
      bool isset_prefabAsset = false;
      bool isset_title = false;
      bool isset_description = false;
      bool isset_skinsAndSkills = false;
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
              GachaId = iprot.ReadString();
              isset_gachaId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PrefabAsset = iprot.ReadString();
              isset_prefabAsset = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
              isset_title = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
              isset_description = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a repeated field 5 does not append. The
                // count comes from the list header, and a count of 0 gives an empty list.
                SkinsAndSkills = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  SkinsAndSkills.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_skinsAndSkills = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                // Assigning through the property sets __isset.otherText. The indexer is used
                // instead of Add, so a duplicate key keeps its last value rather than throwing.
                OtherText = new Dictionary<string, string>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i3 = 0; _i3 < _map3.Count; ++_i3)
                {
                  string _key3;
                  string _val3;
                  _key3 = iprot.ReadString();
                  _val3 = iprot.ReadString();
                  OtherText[_key3] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so a sender that adds new fields still parses here.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required checks run only after ReadStructEnd, so by the time a failure is thrown the
      // whole struct has been consumed.
      if (!isset_gachaId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_prefabAsset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_title)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_description)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skinsAndSkills)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields are written in ID order. SkinsAndSkills is dereferenced for its Count, so it must
    /// hold a list (an empty one is fine) before Write is called.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GeneralOfferDisplay");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gachaId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GachaId);
      oprot.WriteFieldEnd();
      field.Name = "prefabAsset";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PrefabAsset);
      oprot.WriteFieldEnd();
      field.Name = "title";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Title);
      oprot.WriteFieldEnd();
      field.Name = "description";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Description);
      oprot.WriteFieldEnd();
      field.Name = "skinsAndSkills";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and count ahead of the elements. For three ids,
        // that is a header declaring String and 3, followed by three strings.
        oprot.WriteListBegin(new TList(TType.String, SkinsAndSkills.Count));
        foreach (string _iter10 in SkinsAndSkills)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      // Both checks are needed: the flag alone would let a null map reach OtherText.Count.
      if (OtherText != null && __isset.otherText) {
        field.Name = "otherText";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, OtherText.Count));
          // Each key is written just before its value, the same order in which Read takes them
          // back.
          foreach (string _iter11 in OtherText.Keys)
          {
            oprot.WriteString(_iter11);
            oprot.WriteString(OtherText[_iter11]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's field loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump for logs. A null property appends nothing, and each collection is
    /// appended through its own ToString.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GeneralOfferDisplay(");
      __sb.Append("GachaId: ");
      __sb.Append(GachaId);
      __sb.Append(",PrefabAsset: ");
      __sb.Append(PrefabAsset);
      __sb.Append(",Title: ");
      __sb.Append(Title);
      __sb.Append(",Description: ");
      __sb.Append(Description);
      __sb.Append(",SkinsAndSkills: ");
      __sb.Append(SkinsAndSkills);
      __sb.Append(",OtherText: ");
      __sb.Append(OtherText);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
