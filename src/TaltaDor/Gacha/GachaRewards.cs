/*
 * Bundles a list of Reward records with a map from string keys to string lists, and moves both
 * over the Thrift protocol as required fields. Read rebuilds the list by constructing each Reward
 * and letting it read itself from the same protocol. It then rebuilds the map entry by entry, each
 * value being a nested string list. Write mirrors this order, with each Reward writing itself.
 * Both fields must be present on read and non-null on write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using TaltaDor.Profile;

namespace TaltaDor.Gacha
{
  [Serializable]
  public class GachaRewards : TAbstractBase, TBase
  {
    public List<Reward> Rewards { get; set; }

    public Dictionary<string, List<string>> SkillToCharacters { get; set; }

    public GachaRewards() {
    }

    public void Read (TProtocol iprot)
    {
      bool isset_rewards = false;
      bool isset_skillToCharacters = false;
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
                // The list is recreated each time field 1 appears, so if the field repeats, only
                // the last list is kept.
                Rewards = new List<Reward>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Reward _elem2 = null;
                  _elem2 = new Reward();
                  // Each element reads its own fields from the shared protocol, so the stream
                  // advances past one whole Reward before the next is created.
                  _elem2.Read(iprot);
                  Rewards.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_rewards = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                SkillToCharacters = new Dictionary<string, List<string>>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i3 = 0; _i3 < _map3.Count; ++_i3)
                {
                  string _key3;
                  List<string> _val3;
                  // Each map entry is a key string followed immediately by its list, and they must
                  // be read in that order to stay aligned with the stream.
                  _key3 = iprot.ReadString();
                  {
                    _val3 = new List<string>();
                    TList _list4 = iprot.ReadListBegin();
                    for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                    {
                      string _elem6 = null;
                      _elem6 = iprot.ReadString();
                      _val3.Add(_elem6);
                    }
                    iprot.ReadListEnd();
                  }
                  // Indexer assignment means a key that appears twice keeps the list read last
                  // instead of throwing.
                  SkillToCharacters[_key3] = _val3;
                }
                iprot.ReadMapEnd();
              }
              isset_skillToCharacters = true;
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
      if (!isset_rewards)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_skillToCharacters)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GachaRewards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "rewards";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Rewards must be non-null because its Count goes into the list header before any element
        // is written.
        oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
        foreach (Reward _iter10 in Rewards)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "skillToCharacters";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // For example, {"a": ["x","y"], "b": []} writes a map header with count 2, then "a", a
        // list header with count 2, "x", "y", then "b" and a list header with count 0. Keys follow
        // the dictionary's enumeration order.
        oprot.WriteMapBegin(new TMap(TType.String, TType.List, SkillToCharacters.Count));
        foreach (string _iter11 in SkillToCharacters.Keys)
        {
          oprot.WriteString(_iter11);
          {
            oprot.WriteListBegin(new TList(TType.String, SkillToCharacters[_iter11].Count));
            foreach (string _iter12 in SkillToCharacters[_iter11])
            {
              oprot.WriteString(_iter12);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GachaRewards(");
      __sb.Append("Rewards: ");
      __sb.Append(Rewards);
      __sb.Append(",SkillToCharacters: ");
      __sb.Append(SkillToCharacters);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
