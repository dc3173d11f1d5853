/*
 * Holds a mission's identifiers, name, map, mode and preferred character class, and exchanges them
 * as a Thrift struct whose seven fields are all required. Read loops over incoming fields by ID,
 * assigns each one whose wire type matches and skips anything else. Only after the struct ends
 * does it verify that all seven arrived. Write emits all seven fields in ID order unconditionally,
 * with no presence check. ToString prints the same seven values in the same fixed order.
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
  public class StoryMission : TAbstractBase, TBase
  {
    public string StoryMissionId { get; set; }

    public string Name { get; set; }

    public string WaveGroupId { get; set; }

    public string SpawnGroupId { get; set; }

    public string MapId { get; set; }

    public MissionMode Mode { get; set; }

    public CharacterClass PreferCharacterClass { get; set; }

    public StoryMission() {
    }

    public void Read (TProtocol iprot)
    {
      // There is one flag per required field. A field that repeats on the wire overwrites the
      // earlier value and leaves its flag set.
      bool isset_storyMissionId = false;
      bool isset_name = false;
      bool isset_waveGroupId = false;
      bool isset_spawnGroupId = false;
      bool isset_mapId = false;
      bool isset_mode = false;
      bool isset_preferCharacterClass = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The stop marker ends the field list; without this check the loop would keep reading past
        // the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              StoryMissionId = iprot.ReadString();
              isset_storyMissionId = true;
            } else { 
              // A field with the right ID but the wrong wire type is skipped. Its property is left
              // untouched and its flag stays false, which the checks after the loop turn into an
              // error.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              WaveGroupId = iprot.ReadString();
              isset_waveGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              SpawnGroupId = iprot.ReadString();
              isset_spawnGroupId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              MapId = iprot.ReadString();
              isset_mapId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              // Mode and PreferCharacterClass are cast straight from the 32-bit value, so any
              // integer is accepted even if no enum member matches it.
              Mode = (MissionMode)iprot.ReadI32();
              isset_mode = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              PreferCharacterClass = (CharacterClass)iprot.ReadI32();
              isset_preferCharacterClass = true;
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
      // The first failing check throws and the later ones are not evaluated. Properties already
      // read stay assigned on the instance.
      if (!isset_storyMissionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_waveGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_spawnGroupId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_mapId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_mode)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_preferCharacterClass)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StoryMission");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field, so Name, Type and ID are all reset before
      // each WriteFieldBegin.
      TField field = new TField();
      field.Name = "storyMissionId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(StoryMissionId);
      oprot.WriteFieldEnd();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      field.Name = "waveGroupId";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WaveGroupId);
      oprot.WriteFieldEnd();
      field.Name = "spawnGroupId";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SpawnGroupId);
      oprot.WriteFieldEnd();
      field.Name = "mapId";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MapId);
      oprot.WriteFieldEnd();
      field.Name = "mode";
      // Enums go out as their underlying integer, which matches the I32 type check that Read
      // applies to fields 6 and 7.
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Mode);
      oprot.WriteFieldEnd();
      field.Name = "preferCharacterClass";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)PreferCharacterClass);
      oprot.WriteFieldEnd();
      // The stop marker is what lets a reader's loop terminate; without it the reader would run on
      // into the next data.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoryMission(");
      __sb.Append("StoryMissionId: ");
      __sb.Append(StoryMissionId);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",WaveGroupId: ");
      __sb.Append(WaveGroupId);
      __sb.Append(",SpawnGroupId: ");
      __sb.Append(SpawnGroupId);
      __sb.Append(",MapId: ");
      __sb.Append(MapId);
      __sb.Append(",Mode: ");
      __sb.Append(Mode);
      __sb.Append(",PreferCharacterClass: ");
      __sb.Append(PreferCharacterClass);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
