/*
 * Holds one mission definition and converts it to and from the Thrift wire format. getDefinition
 * looks the mission up in the shared Model singleton: event multiplayer missions come straight
 * from Missions, and story missions are converted through createFromStoryDef. The preferred
 * character class comes from the story mission when built that way; otherwise it is resolved
 * lazily from the Planet named by PlanetId and cached. Read insists on nine fields and throws if
 * any is absent. Mode and PreviewIds are optional, and their setters record flags in __isset so
 * that Write emits them only when assigned.
 */
using System;
using System.Collections.Generic;

using System.Text;

using Thrift.Protocol;

using TaltaDor;
using TaltaDor.Common;
using TaltaDor.Matchmaking;
using TaltaDor.DataModel;


namespace TaltaDor.DataModel
{

	
	/// <summary>
	/// Instances are filled by the constructor, by createFromStoryDef, or field by field through
	/// Read; the __isset flags only change through the Mode and PreviewIds setters.
	/// </summary>
	[Serializable]
	public class Mission : TAbstractBase, TBase
	{
		/// <summary>
		/// Cache for PreferCharacterClass, meaningful only while _preferClassSet is true;
		/// createFromStoryDef sets it up front, and the getter sets it after a successful planet
		/// lookup.
		/// </summary>
		private CharacterClass _preferClass;
		private bool _preferClassSet = false;


		public Mission()
		{
		}

		/// <summary>
		/// Sets every required field; Mode and PreviewIds stay unflagged, so Write omits them
		/// unless they are assigned later.
		/// </summary>
		public Mission(string missionId, string planetId, string name, string waveGroupId, string spawnGroupId,  string mapId, string path, string sprite, int maximumBots) : this()
		{
			this.MissionId = missionId;
			this.PlanetId = planetId;
			this.Name = name;
			this.WaveGroupId = waveGroupId;
			this.SpawnGroupId = spawnGroupId;
			this.MapId = mapId;
			this.Path = path;
			this.Sprite = sprite;
			this.MaximumBots = maximumBots;
		}

		/// <summary>
		/// Returns true only when a definition was found, with missionDef null otherwise; that
		/// includes a null Model.Instance and any gameType other than the two handled, since the
		/// switch has no default case.
		/// </summary>
		public static bool getDefinition(string missionId, GameSessionType gameType, out Mission missionDef)
		{
			missionDef = null;
			Model model = Model.Instance;

			if(model == null) {
				return false;
			}

			switch(gameType) {
			case GameSessionType.EventMultiplayer:
				// TryGetValue leaves missionDef null on a miss, so the final null check doubles as
				// the found flag.
				model.Missions.TryGetValue(missionId, out missionDef);
				break;
			case GameSessionType.StoryMode:
				StoryMission storyMissionDef;
				if(model.StoryMissions.TryGetValue(missionId, out storyMissionDef)) {
					// Each call for a story mission builds a fresh Mission rather than returning
					// one held by the model.
					missionDef = createFromStoryDef(storyMissionDef);
				}
				break;
			}

			return missionDef != null;
		}

		public static Mission createFromStoryDef(StoryMission storyMissionDef)
		{
			// Story missions carry no planet, path, sprite or bot limit, so PlanetId is "none",
			// Path and Sprite are empty and MaximumBots is 0.
			Mission mission = new Mission(storyMissionDef.StoryMissionId, "none", storyMissionDef.Name, storyMissionDef.WaveGroupId, storyMissionDef.SpawnGroupId, storyMissionDef.MapId, string.Empty, string.Empty, 0);
			mission.Mode = storyMissionDef.Mode;
			mission._preferClass = storyMissionDef.PreferCharacterClass;
			// Marking the class as set keeps PreferCharacterClass from trying to look up the
			// planet "none".
			mission._preferClassSet = true;
			return mission;
		}
	
		public string MissionId { get; set; }

		public string PlanetId { get; set; }

		public string Name { get; set; }

		public string WaveGroupId { get; set; }

		public string SpawnGroupId { get; set; }

		private MissionMode _mode;
		public MissionMode Mode
		{
			get
			{
				return _mode;
			}
			// Every assignment, including the one from Read, flags mode so that Write includes
			// field 7.
			set
			{
				__isset.mode = true;
				this._mode = value;
			}
		}

		public CharacterClass PreferCharacterClass
		{
			get
			{
				// The story-provided or previously cached class is returned without touching the
				// model.
				if(_preferClassSet) {
					return _preferClass;
				}

				// otherwise, look up from planet
				Planet planetDef;

				// The class is cached only on a successful lookup; a missing planet logs a warning
				// and returns Bruiser without caching, so the lookup is repeated on every later
				// access.
				if(Model.Instance.Planets.TryGetValue(PlanetId, out planetDef)) {
					_preferClass = planetDef.PreferCharacterClass;
					_preferClassSet = true;

					return _preferClass;
				} else {
					Log.Warning("Could not find planet {0}", PlanetId);
					return CharacterClass.Bruiser;
				}
			}
		}
		

		public string MapId { get; set; }

		public string Path { get; set; }

		public string Sprite { get; set; }

		public int MaximumBots { get; set; }

		private List<string> _previewIds;
		public List<string> PreviewIds
		{
			get
			{
				return _previewIds;
			}
			// The flag is set even when value is null; Write therefore also checks for null before
			// emitting field 12.
			set
			{
				__isset.previewIds = true;
				this._previewIds = value;
			}
		}


		/// <summary>
		/// Flags only the optional fields; required fields have no flag and Write always emits
		/// them.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool mode;
			public bool previewIds;
		}
		public Isset __isset;


		/// <summary>
		/// Fields are read in whatever order they arrive, until a Stop field. A field whose wire
		/// type differs from the expected one is skipped and counts as absent. The local flags
		/// record which required fields were actually read.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			bool isset_missionId = false;
			bool isset_planetId = false;
			bool isset_name = false;
			bool isset_waveGroupId = false;
			bool isset_spawnGroupId = false;
			bool isset_mapId = false;
			bool isset_path = false;
			bool isset_sprite = false;
			bool isset_maximumBots = false;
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
							MissionId = iprot.ReadString();
							isset_missionId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String) {
							PlanetId = iprot.ReadString();
							isset_planetId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String) {
							Name = iprot.ReadString();
							isset_name = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String) {
							WaveGroupId = iprot.ReadString();
							isset_waveGroupId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Field ID 5 has no case, so it falls to the default branch and is skipped.
					case 6:
						if (field.Type == TType.String) {
							SpawnGroupId = iprot.ReadString();
							isset_spawnGroupId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						// Mode is optional, so no local flag is kept; the cast accepts any
						// integer, including values with no named MissionMode member.
						if (field.Type == TType.I32) {
							Mode = (MissionMode)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String) {
							MapId = iprot.ReadString();
							isset_mapId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String) {
							Path = iprot.ReadString();
							isset_path = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.String) {
							Sprite = iprot.ReadString();
							isset_sprite = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32) {
							MaximumBots = iprot.ReadI32();
							isset_maximumBots = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.List) {
							{
								// A new list replaces any earlier one, so if field 12 repeats,
								// only the last list is kept.
								PreviewIds = new List<string>();
								TList _list24 = iprot.ReadListBegin();
								// The element count comes from the list header on the wire; each
								// element is read as a string.
								for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
								{
									string _elem26 = null;
									_elem26 = iprot.ReadString();
									PreviewIds.Add(_elem26);
								}
								iprot.ReadListEnd();
							}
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
			// These checks run only after ReadStructEnd, so a missing field throws after the whole
			// struct is consumed, with the fields read so far already stored on the object.
			if (!isset_missionId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_planetId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_name)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_waveGroupId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_spawnGroupId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_mapId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_path)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_sprite)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maximumBots)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
		}

		/// <summary>
		/// Required fields are written unconditionally in ID order, with mode and previewIds
		/// slotted in only when flagged. The closing Stop field is what ends Read's loop.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("Mission");
			oprot.WriteStructBegin(struc);
			// One TField is reused throughout; Name, Type and ID are overwritten before each
			// WriteFieldBegin.
			TField field = new TField();
			field.Name = "missionId";
			field.Type = TType.String;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(MissionId);
			oprot.WriteFieldEnd();
			field.Name = "planetId";
			field.Type = TType.String;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(PlanetId);
			oprot.WriteFieldEnd();
			field.Name = "name";
			field.Type = TType.String;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Name);
			oprot.WriteFieldEnd();
			field.Name = "waveGroupId";
			field.Type = TType.String;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(WaveGroupId);
			oprot.WriteFieldEnd();
			field.Name = "spawnGroupId";
			field.Type = TType.String;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(SpawnGroupId);
			oprot.WriteFieldEnd();
			if (__isset.mode) {
				field.Name = "mode";
				field.Type = TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Mode);
				oprot.WriteFieldEnd();
			}
			field.Name = "mapId";
			field.Type = TType.String;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(MapId);
			oprot.WriteFieldEnd();
			field.Name = "path";
			field.Type = TType.String;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Path);
			oprot.WriteFieldEnd();
			field.Name = "sprite";
			field.Type = TType.String;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Sprite);
			oprot.WriteFieldEnd();
			field.Name = "maximumBots";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaximumBots);
			oprot.WriteFieldEnd();
			// Both checks are needed because assigning null through the setter still raises the
			// flag.
			if (PreviewIds != null && __isset.previewIds) {
				field.Name = "previewIds";
				field.Type = TType.List;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				{
					// The header carries the count that Read uses to know how many strings follow.
					oprot.WriteListBegin(new TList(TType.String, PreviewIds.Count));
					foreach (string _iter27 in PreviewIds)
					{
						oprot.WriteString(_iter27);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Every property is listed, including the optional ones, whatever their isset flags.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("Mission(");
			__sb.Append("MissionId: ");
			__sb.Append(MissionId);
			__sb.Append(",PlanetId: ");
			__sb.Append(PlanetId);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",WaveGroupId: ");
			__sb.Append(WaveGroupId);
			__sb.Append(",SpawnGroupId: ");
			__sb.Append(SpawnGroupId);
			__sb.Append(",Mode: ");
			__sb.Append(Mode);
			__sb.Append(",MapId: ");
			__sb.Append(MapId);
			__sb.Append(",Path: ");
			__sb.Append(Path);
			__sb.Append(",Sprite: ");
			__sb.Append(Sprite);
			__sb.Append(",MaximumBots: ");
			__sb.Append(MaximumBots);
			__sb.Append(",PreviewIds: ");
			__sb.Append(PreviewIds);
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
