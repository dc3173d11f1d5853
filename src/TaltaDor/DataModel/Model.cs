/*
 * Holds the game's whole data model and converts it to and from a Thrift protocol stream. Read
 * loops over incoming fields and switches on each field id. For each known id it builds a fresh
 * dictionary or list, skips any id or wire type it does not expect, and throws once the struct
 * ends if any of the 49 required fields never arrived. Write emits the same ids in ascending
 * order: required fields always, and optional ones only when their value is non-null and their
 * __isset flag, raised by the property setter, is true. Decorate adds level sentinel entries and
 * lowercases skin icon names after loading. The settings getters look up by enum name, fall back
 * to a match that ignores case and underscores, and write the result back under the exact name, so
 * they change dictionaries that Write later serializes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace TaltaDor.DataModel
{
	/// <summary>
	/// Read and Write mirror each other field by field. Adding a field means adding a property, a
	/// case in Read's switch and a block in Write at the field's id position. A required field also
	/// needs a local isset_ flag and an entry in the final check; an optional one needs a backing
	/// field, a flagging setter and an Isset member. [Serializable] lets .NET runtime serialization
	/// copy every instance field, separately from the Thrift path.
	/// </summary>
	[Serializable]
	public class Model : Thrift.Protocol.TAbstractBase, TBase
	{
		/// <summary>
		/// RandomBlurbImage creates this from BlurbImages.RandomValues() the first time it is read
		/// and advances it one step on each read. It is created only while the field is null, so
		/// once MoveNext reports the end the getter keeps returning null. Assigning a new
		/// BlurbImages does not replace an enumerator that already exists.
		/// </summary>
		private IEnumerator<TaltaDor.DataModel.BlurbImageAsset> randomBlurbs;
		/// <summary>
		/// Backing stores for the 36 optional fields. Each public setter assigns the store and sets
		/// the matching __isset flag, so Write emits the field only after something has assigned
		/// it. Reading the property never changes the flag, and changing a dictionary's entries
		/// through its indexer does not touch the flag either.
		/// </summary>
		private Dictionary<string, StringArraySetting> _arraySettings;
		private Dictionary<int, BlurbImageAsset> _blurbImages;
		private Dictionary<string, List<EventReward>> _eventRewards;
		private Dictionary<string, StoreItem> _storeItems;
		private Dictionary<string, CurrencyItem> _currencyItems;
		private Dictionary<string, LocalNotificationSpec> _localNotifications;
		private Dictionary<string, List<MissionUnlockReward>> _missionUnlockRewards;
		private Dictionary<string, List<AchievementDefinition>> _achievements;
		private List<FriendInviterReward> _friendInviterRewards;
		private List<FriendInviteeReward> _friendInviteeRewards;
		private Dictionary<string, Inventory> _inventory;
		private Dictionary<string, GachaPopup> _gachaPopups;
		private Dictionary<string, StoryArc> _storyArcs;
		private Dictionary<string, StoryIssue> _storyIssues;
		private Dictionary<string, StoryMission> _storyMissions;
		private Dictionary<string, List<MissionWave>> _storyMissionWaves;
		private Dictionary<string, List<MissionTrigger>> _storyMissionTriggers;
		private Dictionary<int, LevelEntry> _storyLevels;
		private Dictionary<string, List<StoryReward>> _storyRewards;
		/// <summary>
		/// String-to-string tables carried under wire ids 100 and 105 to 114, each optional with an
		/// Isset flag of the same name. Read fills them through ReadStringMap and Write emits them
		/// through WriteStringMap.
		/// </summary>
		private Dictionary<string, string> _L_en;
		private Dictionary<string, string> _L_koKR;
		private Dictionary<string, string> _L_ptBR;
		private Dictionary<string, string> _L_jaJP;
		private Dictionary<string, string> _L_esES;
		private Dictionary<string, string> _L_laNZ;
		private Dictionary<string, string> _L_zhCN;
		private Dictionary<string, string> _L_enUS;
		private Dictionary<string, string> _L_frFR;
		private Dictionary<string, string> _L_deDE;
		private Dictionary<string, string> _L_itIT;
		/// <summary>
		/// Optional table carried under id 126. GetMaxPrestigeForCharacter searches it without a
		/// null check, so that method needs this table to have been read or assigned.
		/// </summary>
		private Dictionary<string, SuitAdvertisingStats> _suitAdvertisingStats;
		private Dictionary<string, SideMission> _sideMissions;
		/// <summary>
		/// Together with the next field, a string-to-string-list map read by ReadStringListMap and
		/// written by WriteStringListMap under ids 170 and 171. This class never derives one map
		/// from the other, so each holds whatever its own field carried.
		/// </summary>
		private Dictionary<string, List<string>> _skinToSkillsMap;
		private Dictionary<string, List<string>> _skillToSkinsMap;
		private Dictionary<string, List<SkillMultiplier>> _skillMultipliers;
		private Dictionary<int, SkillLeveling> _skillLeveling;

		/// <summary>
		/// Presence flags for the optional fields only; Read tracks the required fields in locals
		/// instead. Because this is a public mutable struct field, a caller can clear a flag to
		/// keep Write from emitting that field while the value stays in place. Setting a flag for a
		/// null value has no effect, since Write also checks for null.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Each member's name, through ToString(), is the key used in NumericalSettings,
		/// StringSettings and ArraySettings, and in PlayerPrefs for CheckActionTaken and
		/// MarkActionTaken. The numeric values are not used by the code shown here. Renaming a
		/// member therefore changes every lookup for it, while renumbering changes none.
		/// </summary>
		public enum Setting
		{
			assetsVersion = 0,
			numBlurbs = 1,
			warmupDelay = 2,
			homeAdvertisements = 3,
			eventDetailsPrefab = 4,
			eulaVersion = 5,
			/// <summary>
			/// The lookup key is this exact spelling. The fallback search forgives differences in
			/// case and underscores but not any other spelling difference, so data keys must match
			/// it letter for letter apart from those two.
			/// </summary>
			knockbackAnimThreshhold = 6,
			sceneSearchPaths = 7,
			defaultPlanets = 8,
			updateLinkAndroid = 9,
			updateLinkiOS = 10,
			rateUsTriggerCount = 11,
			rateUsLinkAndroid = 12,
			rateUsLinkiOS = 13,
			gamerTagMinLength = 14,
			gamerTagMaxLength = 15,
			eventSuitBoost = 16,
			introMovieVersion = 17,
			polledStatsDelay = 18,
			/// <summary>
			/// ToString() gives "smallAssetSize_Droid", which is tried first. The fallback
			/// lowercases both sides and strips their underscores, so a data key such as
			/// "SmallAssetSizeDroid" also matches and is then moved to the underscored name.
			/// </summary>
			smallAssetSize_Droid = 19,
			smallAssetSize_iOS = 20,
			minimumClientVersionIOS = 21,
			minimumClientVersionAndroid = 22,
			heroSwapDelay = 23,
			pvpDodgeCooldownMultiplier = 24,
			pvpDodgeCooldownBonus = 25,
			pvpHeroSwapDelay = 26,
			pvpInitialSkillCooldownMultiplier = 27,
			pvpInitialSkillCooldownBonus = 28,
			pvpMaxPlayersPerGame = 29,
			dodgeCooldownMultiplier = 30,
			dodgeCooldownBonus = 31,
			pvpHeroSwapSkillCooldownMultiplier = 32,
			pvpHeroSwapSkillCooldownBonus = 33,
		}

		/// <summary>
		/// Leaves every table null. Read fills them; Write dereferences the required ones without
		/// null checks, so a new instance must be filled before it is written.
		/// </summary>
		public Model()
		{
		}

		/// <summary>
		/// Sets only the 49 required fields, each through its auto-property, so no __isset flag
		/// changes here. The optional tables stay null, and Write skips them until their setters
		/// are called. The : this() chain first runs the empty constructor, which does nothing
		/// further.
		/// </summary>
		public Model(int version, Dictionary<string, Season> seasons, Dictionary<string, Tier> tiers, Dictionary<string, Character> characters, Dictionary<string, CharacterSkin> skins, Dictionary<string, Planet> planets, Dictionary<string, Mission> missions, Dictionary<string, List<MissionWave>> missionWaves, Dictionary<string, List<MissionTrigger>> missionTriggers, Dictionary<string, Skill> skills, Dictionary<string, Currency> currencies, Dictionary<string, BattleEnergyBoost> battleEnergyBoosts, Dictionary<string, string> stringSettings, Dictionary<string, double> numericalSettings, Dictionary<int, LevelEntry> levels, Dictionary<string, LevelBucket> levelBuckets, Dictionary<Rarity, RarityEntry> rarity, Dictionary<string, List<Formation>> formations, Dictionary<string, MissionRewardBracket> missionRewardBrackets, Dictionary<string, MatchmakingSetting> matchmakingSettings, Dictionary<int, StarRating> starRatings, Dictionary<string, CharacterDefault> characterDefaults, Dictionary<string, List<MissionSpawnPoint>> missionSpawnPoints, Dictionary<string, Destructible> destructibles, Dictionary<string, List<EventLeaderboardReward>> eventLeaderboardRewards, Dictionary<string, MissionMap> maps, Dictionary<CharacterClass, List<AffinityRelationship>> affinityRelationships, Dictionary<EffectType, StatusEffectVfx> statusEffectVfx, Dictionary<string, MessageTransportRule> messageTransportRules, Dictionary<string, Gacha> gacha, Dictionary<string, GachaOffer> gachaOffers, Dictionary<string, List<GachaOffersOtherText>> gachaOffersOtherText, Dictionary<string, GachaWeight> gachaWeights, Dictionary<string, GachaBucket> gachaBuckets, Dictionary<string, GachaSkinSkill> gachaSkinsAndSkills, Dictionary<string, List<TierPromotionReward>> promotionRewards, Dictionary<string, List<TierDemotionReward>> demotionRewards, Dictionary<string, List<MissionVolume>> missionVolumes, Dictionary<string, Interactive> interactives, Dictionary<string, GachaGuarantee> gachaGuarantee, List<MissionUnlock> missionUnlocks, Dictionary<string, Bot> bots, Dictionary<string, List<Loot>> lootGroups, Dictionary<string, CharacterXpItem> characterXpItems, Dictionary<string, DailyLoginBonus> dailyLoginBonuses, Dictionary<string, List<CutsceneNode>> cutscenes, Dictionary<string, SkinMigrationLookup> skinMigration, Dictionary<string, SkillMigrationLookup> skillMigration, Dictionary<string, List<PrestigeBonus>> prestigeBonuses) : this()
		{
			this.Version = version;
			this.Seasons = seasons;
			this.Tiers = tiers;
			this.Characters = characters;
			this.Skins = skins;
			this.Planets = planets;
			this.Missions = missions;
			this.MissionWaves = missionWaves;
			this.MissionTriggers = missionTriggers;
			this.Skills = skills;
			this.Currencies = currencies;
			this.BattleEnergyBoosts = battleEnergyBoosts;
			this.StringSettings = stringSettings;
			this.NumericalSettings = numericalSettings;
			this.Levels = levels;
			this.LevelBuckets = levelBuckets;
			this.Rarity = rarity;
			this.Formations = formations;
			this.MissionRewardBrackets = missionRewardBrackets;
			this.MatchmakingSettings = matchmakingSettings;
			this.StarRatings = starRatings;
			this.CharacterDefaults = characterDefaults;
			this.MissionSpawnPoints = missionSpawnPoints;
			this.Destructibles = destructibles;
			this.EventLeaderboardRewards = eventLeaderboardRewards;
			this.Maps = maps;
			this.AffinityRelationships = affinityRelationships;
			this.StatusEffectVfx = statusEffectVfx;
			this.MessageTransportRules = messageTransportRules;
			this.Gacha = gacha;
			this.GachaOffers = gachaOffers;
			this.GachaOffersOtherText = gachaOffersOtherText;
			this.GachaWeights = gachaWeights;
			this.GachaBuckets = gachaBuckets;
			this.GachaSkinsAndSkills = gachaSkinsAndSkills;
			this.PromotionRewards = promotionRewards;
			this.DemotionRewards = demotionRewards;
			this.MissionVolumes = missionVolumes;
			this.Interactives = interactives;
			this.GachaGuarantee = gachaGuarantee;
			this.MissionUnlocks = missionUnlocks;
			this.Bots = bots;
			this.LootGroups = lootGroups;
			this.CharacterXpItems = characterXpItems;
			this.DailyLoginBonuses = dailyLoginBonuses;
			this.Cutscenes = cutscenes;
			this.SkinMigration = skinMigration;
			this.SkillMigration = skillMigration;
			this.PrestigeBonuses = prestigeBonuses;
		}

		/// <summary>
		/// Returns whatever model the SessionManager singleton currently holds. It is not stored in
		/// this class, so it may be a different instance from the one being read or built.
		/// </summary>
		public static Model Instance
		{
			get
			{
				return Singleton<SessionManager>.Instance.DataModel;
			}
		}

		/// <summary>
		/// Needs Levels and Skins already assigned, since both are dereferenced without null
		/// checks. Running it again repeats the same changes with the same result.
		/// </summary>
		public void Decorate()
		{
			// Keys 0 and -1 receive one shared LevelEntry with XpMax 0, replacing whatever the
			// data had under those keys. LevelProgress uses key 0 as the lower bound for level 1.
			// New keys also raise Levels.Count, which is the loop bound in LevelForXp.
			Levels[0] = Levels[-1] = new LevelEntry { XpMax = 0, Level = 0 };
			
			// Assigning a property of each value object leaves the dictionary itself unchanged, so
			// enumerating Skins while doing so does not invalidate the enumerator.
			foreach (KeyValuePair<String, CharacterSkin> pair in Skins)
			{
				// Skins with no icon name keep null instead of failing on ToLower.
				if (pair.Value.IconSprite == null) continue;
				pair.Value.IconSprite = pair.Value.IconSprite.ToLower();
			}
		}

		/// <summary>
		/// Tries the exact key first. On a miss, returns the first skin whose key starts with
		/// skinId, in the dictionary's enumeration order, so with keys "abc_1" and "abc_2" a lookup
		/// of "abc" gets whichever is enumerated first. An empty skinId matches any key this way.
		/// With no match, skin is still null from TryGetValue and null is returned. A null skinId
		/// throws ArgumentNullException from TryGetValue.
		/// </summary>
		public CharacterSkin GetSkin(String skinId)
		{
			CharacterSkin skin = null;
			if (!Skins.TryGetValue(skinId, out skin))
			{
				foreach (KeyValuePair<String, CharacterSkin> pair in Skins)
				{
					// StartsWith without a comparison argument compares with the current culture.
					if (pair.Key.StartsWith(skinId))
					{
						return pair.Value;
					}
				}
			}
			return skin;
		}

		/// <summary>
		/// Uses the same prefix fallback as GetSkin, so true means some skin was found, not
		/// necessarily one whose key equals skinId.
		/// </summary>
		public bool TryGetSkin(String skinId, out CharacterSkin skin)
		{
			skin = GetSkin(skinId);
			return skin != null;
		}

		/// <summary>
		/// Returns the first level, counting up from 1, whose XpMax is at least experience; keys
		/// that are missing are skipped. With level 1 at XpMax 100 and level 2 at 250, experience
		/// 100 gives 1, 101 gives 2, and 0 or any negative value gives 1. Experience above every
		/// level tried gives 0.
		/// </summary>
		public int LevelForXp(int experience)
		{
			// The bound is the entry count, not the highest key. Keys 1 to 10 from data plus 0 and
			// -1 from Decorate make Count 12, so levels 1 to 11 are tried, and 11 is then skipped
			// as missing.
			for (int level = 1; level < Levels.Count; level++)
			{
				LevelEntry levelRange = null;
				// A missing key skips to the next number instead of ending the search, so gaps in
				// the level numbering are passed over.
				if (!Levels.TryGetValue(level, out levelRange)) continue;
				// The first level that satisfies this wins, so the result is only meaningful when
				// XpMax rises with level number.
				if (experience <= levelRange.XpMax)
				{
					return level;
				}
			}
			// Reached when no level tried has XpMax at or above experience; LevelProgress treats
			// this 0 as having no range.
			return 0;
		}

		/// <summary>
		/// Fraction of the way from the previous level's XpMax to the current level's XpMax.
		/// Example: previous at 100, current at 250, and 175 xp gives (175 - 100) / (250 - 100) =
		/// 0.5. Zero or negative experience, or experience above every level, gives 0.
		/// </summary>
		public float LevelProgress(int experience)
		{
			// Also decides the low end for level 1. Zero xp would otherwise find level 1 and give
			// (0 - 0) / (XpMax1 - 0) = 0, and negative xp would give a negative fraction.
			if (experience <= 0) return 0;
			int level = LevelForXp(experience);
			LevelEntry nextLevel = null;
			// Level 0 means experience exceeds every level tried. The same TryGetValue also
			// fetches the upper bound used for the fraction.
			if (level == 0 || !Levels.TryGetValue(level, out nextLevel))
			{
				return 0;
			}
			LevelEntry currLevel = null;
			// Level 1 needs key 0 here, which Decorate supplies with XpMax 0; without that entry
			// this returns 0 instead of a fraction.
			if (!Levels.TryGetValue(level - 1, out currLevel))
			{
				return 0;
			}
			// The numerator is floating point, so the division is too. Two levels with equal XpMax
			// give infinity or NaN rather than an exception.
			return (((float)experience - currLevel.XpMax) / (nextLevel.XpMax - currLevel.XpMax));
		}
		
		/// <summary>
		/// Truncates toward zero: a stored 2.9 gives 2 and -2.9 gives -2. The default goes through
		/// the same double lookup, so a missing setting caches the default and returns it
		/// unchanged.
		/// </summary>
		public int GetIntSetting(Model.Setting which, int defaultValue = 0)
		{
			return (int) GetDoubleSetting(which, defaultValue);
		}
		
		/// <summary>
		/// Narrows the double to float, so stored values with more precision than float are
		/// rounded.
		/// </summary>
		public float GetFloatSetting(Model.Setting which, float defaultValue = 0)
		{
			return (float)GetDoubleSetting(which, defaultValue);
		}

		/// <summary>
		/// Works in three steps: the exact key, then a scan that compares keys lowercased with
		/// underscores removed, then the default. Whatever is found or defaulted is stored under
		/// the exact enum name before returning, so the next call takes the exact path. The first
		/// caller's default is therefore kept: after GetDoubleSetting(x, 5) misses,
		/// GetDoubleSetting(x, 9) returns 5.
		/// </summary>
		public double GetDoubleSetting(Model.Setting which, double defaultValue = 0)
		{
			double value;

			// NumericalSettings is a required field, so it is non-null after a successful Read. On
			// a model built with the empty constructor it is null, and this lookup throws.
			if (NumericalSettings.TryGetValue(which.ToString(), out value))
			{
				return value;
			}

			value = defaultValue;
			var foundButWrongCase = false;
			// For warmupDelay this gives "warmupdelay", which matches data keys "WarmupDelay",
			// "warmup_delay" or "WARMUP_DELAY".
			var lookup = which.ToString().ToLower().Replace("_", string.Empty);
			// The scan is linear over every key. The write-back below means later calls for the
			// same setting find the exact key instead.
			foreach (var pair in NumericalSettings)
			{
				// If several data keys normalize to the same string, the first in enumeration
				// order is used and moved. The rest stay under their own names and are written out
				// again by Write.
				if (pair.Key.ToLower().Replace("_", string.Empty) == lookup)
				{
					value = pair.Value;
					foundButWrongCase = true;
					// Removing inside the foreach works only because break follows at once;
					// advancing the enumerator after the change would throw
					// InvalidOperationException.
					NumericalSettings.Remove(pair.Key);
					break;
				}
			}

			if (!foundButWrongCase)
			{
				value = defaultValue;
			}

			// Stores under the exact name whether the value was found, moved or defaulted. This
			// can add entries that Write will later serialize into numericalSettings.
			NumericalSettings[which.ToString()] = value;
			return value;
		}

		/// <summary>
		/// Follows the same exact, normalized, default sequence as GetDoubleSetting, over
		/// StringSettings. A missing setting caches "" or the given default, and a null default is
		/// cached and returned as null.
		/// </summary>
		public string GetStringSetting(Model.Setting which, string defaultValue = "")
		{
			string value;
			if (StringSettings.TryGetValue(which.ToString(), out value))
			{
				return value;
			}

			value = defaultValue;
			var foundButWrongCase = false;
			// An enum name with an underscore, such as smallAssetSize_iOS, becomes
			// "smallassetsizeios", so the data key may carry or omit the underscore.
			var lookup = which.ToString().ToLower().Replace("_", string.Empty);
			foreach (var pair in StringSettings)
			{
				if (pair.Key.ToLower().Replace("_", string.Empty) == lookup)
				{
					value = pair.Value;
					foundButWrongCase = true;
					// The moved entry leaves its old key and reappears under the exact enum name,
					// so Write later emits the renamed key. The break right after keeps the
					// enumerator from advancing over the changed dictionary.
					StringSettings.Remove(pair.Key);
					break;
				}
			}

			if (!foundButWrongCase)
			{
				value = defaultValue;
			}

			// Adds the entry even when it is only the default, so WriteStringMap later writes it
			// among the stringSettings.
			StringSettings[which.ToString()] = value;
			return value;
		}

		/// <summary>
		/// Has no default parameter: a miss returns an empty array and caches an empty list under
		/// the exact name. ArraySettings is optional, so the field must have been read or assigned,
		/// since the first lookup dereferences it.
		/// </summary>
		public string[] GetStringArraySetting(Model.Setting which)
		{
			StringArraySetting container;
			if (ArraySettings.TryGetValue(which.ToString(), out container))
			{
				// ToArray returns a new array, so callers may change the result without touching
				// the stored list.
				return container.Value.ToArray();
			}

			// Case insensitive search that also ignores underscores
			var lookup = which.ToString().ToLower().Replace("_", string.Empty);
			foreach (var pair in ArraySettings)
			{
				if (pair.Key.ToLower().Replace("_", string.Empty) == lookup)
				{
					container = pair.Value;
					// Break follows Remove for the same reason as in the scalar getters: the
					// enumerator must not advance over the changed dictionary.
					ArraySettings.Remove(pair.Key);
					break;
				}
			}

			// TryGetValue set container to null on the first miss, so a null here means the scan
			// found nothing either.
			if (container == null)
			{
				// The empty list is cached, so later calls return an empty array through the exact
				// path without scanning again.
				container = new StringArraySetting { Value = new List<string>() };
			}
			// Assigning through the indexer changes the dictionary but not the __isset flag. That
			// flag was already set when ArraySettings itself was assigned, since only its setter
			// stores the field.
			ArraySettings[which.ToString()] = container;
			return container.Value.ToArray();
		}

		/// <summary>
		/// Returns true while the count stored in PlayerPrefs under the enum name is below the
		/// setting's limit; a limit of 0 or a missing setting counts as 1. With the setting at 3, a
		/// stored 0 or 2 gives true and a stored 3 gives false. A key never stored reads as 0, the
		/// default that Unity's GetInt returns.
		/// </summary>
		public bool CheckActionTaken(Setting which)
		{
			int currVal = UnityEngine.PlayerPrefs.GetInt(which.ToString());
			int upperLimit = GetIntSetting(which);
			// Keeps a missing or zero setting from making the check false from the start, since
			// any stored count is at least 0.
			if (upperLimit == 0) upperLimit = 1;
			return (currVal < upperLimit);
		}

		/// <summary>
		/// Stores the limit itself rather than adding one, so a single call makes CheckActionTaken
		/// return false from then on, whatever the limit is. PlayerPrefs.Save is not called here.
		/// </summary>
		public void MarkActionTaken(Setting which)
		{
			// Must use the same limit rule as CheckActionTaken, so that the value stored here is
			// exactly the one that check treats as reached.
			int upperLimit = GetIntSetting(which);
			if (upperLimit == 0) upperLimit = 1;
			UnityEngine.PlayerPrefs.SetInt(which.ToString(), upperLimit);
		}

		/// <summary>
		/// Hands out one image per read from the cached enumerator. It returns null when
		/// RandomValues gives no enumerator or the enumerator has no more items.
		/// </summary>
		public TaltaDor.DataModel.BlurbImageAsset RandomBlurbImage
		{
			get
			{
				if (randomBlurbs == null)
				{
					randomBlurbs = BlurbImages.RandomValues();
				}

				// A null result from RandomValues is passed on as no image. The field stays null,
				// so the next read calls RandomValues again.
				if (randomBlurbs == null) return null;
				// When MoveNext reports the end, the field still holds the spent enumerator, so
				// every later read also returns null.
				if (!randomBlurbs.MoveNext()) return null;
				return randomBlurbs.Current;
			}
		}

		/// <summary>
		/// A null season gives no unlock instead of throwing; otherwise only the season's id is
		/// used.
		/// </summary>
		public MissionUnlock GetMissionUnlockFor(Season season, int playerMasteryLevel, PlanetId planetId)
		{
			if (season == null) return null;
			return GetMissionUnlockFor(season.SeasonId, playerMasteryLevel, planetId);
		}

		/// <summary>
		/// Picks among unlocks for this season id and this exact mastery level. It takes the
		/// earliest one in MissionUnlocks whose PlanetIds include the planet; failing that, the
		/// first candidate if its BossPlanetId is the planet; otherwise null. Example: candidates A
		/// (planets 1, 2, boss planet 9) and B (planet 3). Planet 3 gives B, planet 9 gives A,
		/// planet 5 gives null.
		/// </summary>
		public MissionUnlock GetMissionUnlockFor(string seasonId, int playerMasteryLevel, PlanetId planetId)
		{
			// FindAll keeps list order, so the order of MissionUnlocks as read from field 55
			// decides which candidate wins.
			var possibles = MissionUnlocks.FindAll(it => it.SeasonId == seasonId && it.MasteryLevel == playerMasteryLevel);
			// Also covers a season or mastery level that has no entries at all.
			if (possibles.Count == 0) return null;

			// Look for a missionData unlock that is associated with the planet the character is on
			var match = possibles.Find(it => it.PlanetIds.Contains(planetId.Value));
			if (match != null) return match;

			// Default to the 1st missionData unlock for this mastery level when on boss planet
			if (possibles[0].BossPlanetId == planetId.Value) return possibles[0];

			// Don't unlock for non-boss, non-matching planets
			return null;
		}

		/// <summary>
		/// The character id, converted to its string, is the key. The stored MaxDuplicateSkins
		/// number is cast straight to Prestige, so the data must use that enum's numbering. A
		/// character with no entry gets Prestige.Basic.
		/// </summary>
		public Prestige GetMaxPrestigeForCharacter(CharacterId characterId)
		{
			SuitAdvertisingStats settings;
			if (SuitAdvertisingStats.TryGetValue(characterId, out settings))
			{
				// An out-of-range MaxDuplicateSkins is not rejected: the cast yields a Prestige
				// value with no named member rather than an error.
				return (Prestige)settings.MaxDuplicateSkins;
			}
			return Prestige.Basic;
		}

		/// <summary>
		/// This and every other auto-property in the class is a required field. Read throws unless
		/// it arrived with the expected wire type, and Write emits it without a null check, so each
		/// one must be set before writing.
		/// </summary>
		public int Version { get; set; }

		public Dictionary<string, Season> Seasons { get; set; }

		public Dictionary<string, Tier> Tiers { get; set; }

		public Dictionary<string, Character> Characters { get; set; }

		public Dictionary<string, CharacterSkin> Skins { get; set; }

		public Dictionary<string, Planet> Planets { get; set; }

		public Dictionary<string, Mission> Missions { get; set; }

		public Dictionary<string, List<MissionWave>> MissionWaves { get; set; }

		public Dictionary<string, List<MissionTrigger>> MissionTriggers { get; set; }

		public Dictionary<string, Skill> Skills { get; set; }

		public Dictionary<string, Currency> Currencies { get; set; }

		public Dictionary<string, BattleEnergyBoost> BattleEnergyBoosts { get; set; }

		public Dictionary<string, string> StringSettings { get; set; }

		public Dictionary<string, double> NumericalSettings { get; set; }

		/// <summary>
		/// Int-keyed by level number. Once Decorate has run, keys 0 and -1 are here too and are
		/// serialized with the rest.
		/// </summary>
		public Dictionary<int, LevelEntry> Levels { get; set; }

		public Dictionary<string, LevelBucket> LevelBuckets { get; set; }

		/// <summary>
		/// Keys are Rarity values, carried on the wire as their int value in both directions.
		/// </summary>
		public Dictionary<Rarity, RarityEntry> Rarity { get; set; }

		public Dictionary<string, List<Formation>> Formations { get; set; }

		public Dictionary<string, MissionRewardBracket> MissionRewardBrackets { get; set; }

		public Dictionary<string, MatchmakingSetting> MatchmakingSettings { get; set; }

		public Dictionary<int, StarRating> StarRatings { get; set; }

		public Dictionary<string, CharacterDefault> CharacterDefaults { get; set; }

		/// <summary>
		/// Unlike the auto-properties, this property is optional. Its setter flags
		/// __isset.arraySettings, and Write skips id 25 unless both the flag and a non-null value
		/// are present.
		/// </summary>
		public Dictionary<string, StringArraySetting> ArraySettings
		{
			get { return _arraySettings; }
			set
			{
				// Assigning null still raises the flag; Write's null check is what then skips the
				// field.
				__isset.arraySettings = true;
				this._arraySettings = value;
			}
		}

		public Dictionary<string, List<MissionSpawnPoint>> MissionSpawnPoints { get; set; }

		public Dictionary<int, BlurbImageAsset> BlurbImages
		{
			get { return _blurbImages; }
			set
			{
				__isset.blurbImages = true;
				this._blurbImages = value;
			}
		}

		public Dictionary<string, Destructible> Destructibles { get; set; }

		public Dictionary<string, List<EventReward>> EventRewards
		{
			get { return _eventRewards; }
			set
			{
				__isset.eventRewards = true;
				this._eventRewards = value;
			}
		}

		public Dictionary<string, List<EventLeaderboardReward>> EventLeaderboardRewards { get; set; }

		public Dictionary<string, MissionMap> Maps { get; set; }

		public Dictionary<CharacterClass, List<AffinityRelationship>> AffinityRelationships { get; set; }

		public Dictionary<EffectType, StatusEffectVfx> StatusEffectVfx { get; set; }

		public Dictionary<string, MessageTransportRule> MessageTransportRules { get; set; }

		public Dictionary<string, Gacha> Gacha { get; set; }

		public Dictionary<string, GachaOffer> GachaOffers { get; set; }

		public Dictionary<string, List<GachaOffersOtherText>> GachaOffersOtherText { get; set; }

		public Dictionary<string, GachaWeight> GachaWeights { get; set; }

		public Dictionary<string, GachaBucket> GachaBuckets { get; set; }

		public Dictionary<string, GachaSkinSkill> GachaSkinsAndSkills { get; set; }

		public Dictionary<string, List<TierPromotionReward>> PromotionRewards { get; set; }

		public Dictionary<string, List<TierDemotionReward>> DemotionRewards { get; set; }

		public Dictionary<string, StoreItem> StoreItems
		{
			get { return _storeItems; }
			set
			{
				__isset.storeItems = true;
				this._storeItems = value;
			}
		}

		public Dictionary<string, CurrencyItem> CurrencyItems
		{
			get { return _currencyItems; }
			set
			{
				__isset.currencyItems = true;
				this._currencyItems = value;
			}
		}

		public Dictionary<string, List<MissionVolume>> MissionVolumes { get; set; }

		public Dictionary<string, LocalNotificationSpec> LocalNotifications
		{
			get { return _localNotifications; }
			set
			{
				__isset.localNotifications = true;
				this._localNotifications = value;
			}
		}

		public Dictionary<string, Interactive> Interactives { get; set; }

		public Dictionary<string, GachaGuarantee> GachaGuarantee { get; set; }

		public List<MissionUnlock> MissionUnlocks { get; set; }

		public Dictionary<string, List<MissionUnlockReward>> MissionUnlockRewards
		{
			get { return _missionUnlockRewards; }
			set
			{
				__isset.missionUnlockRewards = true;
				this._missionUnlockRewards = value;
			}
		}

		public Dictionary<string, List<AchievementDefinition>> Achievements
		{
			get { return _achievements; }
			set
			{
				__isset.achievements = true;
				this._achievements = value;
			}
		}

		public Dictionary<string, Bot> Bots { get; set; }

		public Dictionary<string, List<Loot>> LootGroups { get; set; }

		public List<FriendInviterReward> FriendInviterRewards
		{
			get { return _friendInviterRewards; }
			set
			{
				__isset.friendInviterRewards = true;
				this._friendInviterRewards = value;
			}
		}

		public List<FriendInviteeReward> FriendInviteeRewards
		{
			get { return _friendInviteeRewards; }
			set
			{
				__isset.friendInviteeRewards = true;
				this._friendInviteeRewards = value;
			}
		}

		public Dictionary<string, Inventory> Inventory
		{
			get { return _inventory; }
			set
			{
				__isset.inventory = true;
				this._inventory = value;
			}
		}

		public Dictionary<string, GachaPopup> GachaPopups
		{
			get { return _gachaPopups; }
			set
			{
				__isset.gachaPopups = true;
				this._gachaPopups = value;
			}
		}

		public Dictionary<string, StoryArc> StoryArcs
		{
			get { return _storyArcs; }
			set
			{
				__isset.storyArcs = true;
				this._storyArcs = value;
			}
		}

		public Dictionary<string, StoryIssue> StoryIssues
		{
			get { return _storyIssues; }
			set
			{
				__isset.storyIssues = true;
				this._storyIssues = value;
			}
		}

		public Dictionary<string, StoryMission> StoryMissions
		{
			get { return _storyMissions; }
			set
			{
				__isset.storyMissions = true;
				this._storyMissions = value;
			}
		}

		public Dictionary<string, List<MissionWave>> StoryMissionWaves
		{
			get { return _storyMissionWaves; }
			set
			{
				__isset.storyMissionWaves = true;
				this._storyMissionWaves = value;
			}
		}

		public Dictionary<string, List<MissionTrigger>> StoryMissionTriggers
		{
			get { return _storyMissionTriggers; }
			set
			{
				__isset.storyMissionTriggers = true;
				this._storyMissionTriggers = value;
			}
		}

		public Dictionary<int, LevelEntry> StoryLevels
		{
			get { return _storyLevels; }
			set
			{
				__isset.storyLevels = true;
				this._storyLevels = value;
			}
		}

		public Dictionary<string, List<StoryReward>> StoryRewards
		{
			get { return _storyRewards; }
			set
			{
				__isset.storyRewards = true;
				this._storyRewards = value;
			}
		}

		public Dictionary<string, string> L_en
		{
			get { return _L_en; }
			set
			{
				__isset.L_en = true;
				this._L_en = value;
			}
		}

		public Dictionary<string, string> L_koKR
		{
			get { return _L_koKR; }
			set
			{
				__isset.L_koKR = true;
				this._L_koKR = value;
			}
		}

		public Dictionary<string, string> L_ptBR
		{
			get { return _L_ptBR; }
			set
			{
				__isset.L_ptBR = true;
				this._L_ptBR = value;
			}
		}

		public Dictionary<string, string> L_jaJP
		{
			get { return _L_jaJP; }
			set
			{
				__isset.L_jaJP = true;
				this._L_jaJP = value;
			}
		}

		public Dictionary<string, string> L_esES
		{
			get { return _L_esES; }
			set
			{
				__isset.L_esES = true;
				this._L_esES = value;
			}
		}

		public Dictionary<string, string> L_laNZ
		{
			get { return _L_laNZ; }
			set
			{
				__isset.L_laNZ = true;
				this._L_laNZ = value;
			}
		}

		public Dictionary<string, string> L_zhCN
		{
			get { return _L_zhCN; }
			set
			{
				__isset.L_zhCN = true;
				this._L_zhCN = value;
			}
		}

		public Dictionary<string, string> L_enUS
		{
			get { return _L_enUS; }
			set
			{
				__isset.L_enUS = true;
				this._L_enUS = value;
			}
		}

		public Dictionary<string, string> L_frFR
		{
			get { return _L_frFR; }
			set
			{
				__isset.L_frFR = true;
				this._L_frFR = value;
			}
		}

		public Dictionary<string, string> L_deDE
		{
			get { return _L_deDE; }
			set
			{
				__isset.L_deDE = true;
				this._L_deDE = value;
			}
		}

		public Dictionary<string, string> L_itIT
		{
			get { return _L_itIT; }
			set
			{
				__isset.L_itIT = true;
				this._L_itIT = value;
			}
		}

		public Dictionary<string, CharacterXpItem> CharacterXpItems { get; set; }

		public Dictionary<string, DailyLoginBonus> DailyLoginBonuses { get; set; }

		public Dictionary<string, SuitAdvertisingStats> SuitAdvertisingStats
		{
			get { return _suitAdvertisingStats; }
			set
			{
				__isset.suitAdvertisingStats = true;
				this._suitAdvertisingStats = value;
			}
		}

		public Dictionary<string, SideMission> SideMissions
		{
			get { return _sideMissions; }
			set
			{
				__isset.sideMissions = true;
				this._sideMissions = value;
			}
		}

		public Dictionary<string, List<CutsceneNode>> Cutscenes { get; set; }

		public Dictionary<string, SkinMigrationLookup> SkinMigration { get; set; }

		public Dictionary<string, SkillMigrationLookup> SkillMigration { get; set; }

		public Dictionary<string, List<string>> SkinToSkillsMap
		{
			get { return _skinToSkillsMap; }
			set
			{
				__isset.skinToSkillsMap = true;
				this._skinToSkillsMap = value;
			}
		}

		public Dictionary<string, List<string>> SkillToSkinsMap
		{
			get { return _skillToSkinsMap; }
			set
			{
				__isset.skillToSkinsMap = true;
				this._skillToSkinsMap = value;
			}
		}

		public Dictionary<string, List<SkillMultiplier>> SkillMultipliers
		{
			get { return _skillMultipliers; }
			set
			{
				__isset.skillMultipliers = true;
				this._skillMultipliers = value;
			}
		}

		public Dictionary<int, SkillLeveling> SkillLeveling
		{
			get { return _skillLeveling; }
			set
			{
				__isset.skillLeveling = true;
				this._skillLeveling = value;
			}
		}

		public Dictionary<string, List<PrestigeBonus>> PrestigeBonuses { get; set; }

		/// <summary>
		/// Fills this instance from one Thrift struct. Each known id arriving with the expected
		/// wire type replaces its property with a new collection. If an id arrives twice, the later
		/// value is kept, and a repeated key inside a map keeps the later entry because the indexer
		/// assigns. Required fields are checked only after ReadStructEnd, so a failure leaves the
		/// properties read so far already assigned.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			// One flag per required field. Optional fields need no local because their property
			// setters record presence in __isset.
			bool isset_version = false;
			bool isset_seasons = false;
			bool isset_tiers = false;
			bool isset_characters = false;
			bool isset_skins = false;
			bool isset_planets = false;
			bool isset_missions = false;
			bool isset_missionWaves = false;
			bool isset_missionTriggers = false;
			bool isset_skills = false;
			bool isset_currencies = false;
			bool isset_battleEnergyBoosts = false;
			bool isset_stringSettings = false;
			bool isset_numericalSettings = false;
			bool isset_levels = false;
			bool isset_levelBuckets = false;
			bool isset_rarity = false;
			bool isset_formations = false;
			bool isset_missionRewardBrackets = false;
			bool isset_matchmakingSettings = false;
			bool isset_starRatings = false;
			bool isset_characterDefaults = false;
			bool isset_missionSpawnPoints = false;
			bool isset_destructibles = false;
			bool isset_eventLeaderboardRewards = false;
			bool isset_maps = false;
			bool isset_affinityRelationships = false;
			bool isset_statusEffectVfx = false;
			bool isset_messageTransportRules = false;
			bool isset_gacha = false;
			bool isset_gachaOffers = false;
			bool isset_gachaOffersOtherText = false;
			bool isset_gachaWeights = false;
			bool isset_gachaBuckets = false;
			bool isset_gachaSkinsAndSkills = false;
			bool isset_promotionRewards = false;
			bool isset_demotionRewards = false;
			bool isset_missionVolumes = false;
			bool isset_interactives = false;
			bool isset_gachaGuarantee = false;
			bool isset_missionUnlocks = false;
			bool isset_bots = false;
			bool isset_lootGroups = false;
			bool isset_characterXpItems = false;
			bool isset_dailyLoginBonuses = false;
			bool isset_cutscenes = false;
			bool isset_skinMigration = false;
			bool isset_skillMigration = false;
			bool isset_prestigeBonuses = false;
			TField field;
			// The begin and end calls frame the struct for the protocol and must stay paired with
			// ReadStructEnd after the loop.
			iprot.ReadStructBegin();
			while (true)
			{
				// Each pass reads one field header. The loop ends only on the Stop marker, which
				// Write emits through WriteFieldStop.
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Ids with no case here, such as 19, 22, 28 or 35 to 39, fall through to default
				// and are skipped, so data carrying extra fields still loads.
				switch (field.ID)
				{
					// A version sent with any other wire type is skipped, leaving isset_version
					// false, so the check after the loop throws.
					case 1:
						if (field.Type == TType.I32)
						{
							Version = iprot.ReadI32();
							isset_version = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Map)
						{
							Seasons = new Dictionary<string, Season>();
							// The count comes from the map header. Each iteration must consume
							// exactly one key and one value, so the stream stays aligned for the
							// next field.
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								// Each value is a nested struct that reads itself from the same
								// protocol through its own Read call.
								Season _val = new Season();
								_val.Read(iprot);
								Seasons[_key] = _val;
							}
							iprot.ReadMapEnd();
							// Raised only after the whole map was consumed; an exception while
							// reading an entry ends Read before this point.
							isset_seasons = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Map)
						{
							Tiers = new Dictionary<string, Tier>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Tier _val = new Tier();
								_val.Read(iprot);
								Tiers[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_tiers = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Map)
						{
							Characters = new Dictionary<string, Character>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Character _val = new Character();
								_val.Read(iprot);
								Characters[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_characters = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Icon names are stored as received; Decorate later lowercases them in place.
					case 5:
						if (field.Type == TType.Map)
						{
							Skins = new Dictionary<string, CharacterSkin>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								CharacterSkin _val = new CharacterSkin();
								_val.Read(iprot);
								Skins[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_skins = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Map)
						{
							Planets = new Dictionary<string, Planet>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Planet _val = new Planet();
								_val.Read(iprot);
								Planets[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_planets = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.Map)
						{
							Missions = new Dictionary<string, Mission>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Mission _val = new Mission();
								_val.Read(iprot);
								Missions[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missions = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.Map)
						{
							MissionWaves = new Dictionary<string, List<MissionWave>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								// Values in this map are lists: each key is followed by a list
								// header and that many MissionWave structs.
								List<MissionWave> _val = new List<MissionWave>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionWave _elem = new MissionWave();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								// Closes the inner list before the next key is read; the map end
								// is read only after all keys.
								iprot.ReadListEnd();
								MissionWaves[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missionWaves = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.Map)
						{
							MissionTriggers = new Dictionary<string, List<MissionTrigger>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionTrigger> _val = new List<MissionTrigger>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionTrigger _elem = new MissionTrigger();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								MissionTriggers[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missionTriggers = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.Map)
						{
							this.Skills = new Dictionary<string, Skill>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Skill _val = new Skill();
								_val.Read(iprot);
								this.Skills[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_skills = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.Map)
						{
							Currencies = new Dictionary<string, Currency>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Currency _val = new Currency();
								_val.Read(iprot);
								Currencies[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_currencies = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.Map)
						{
							BattleEnergyBoosts = new Dictionary<string, BattleEnergyBoost>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								BattleEnergyBoost _val = new BattleEnergyBoost();
								_val.Read(iprot);
								BattleEnergyBoosts[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_battleEnergyBoosts = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.Map)
						{
							// Keys are taken as sent. GetStringSetting later tolerates differences
							// in case and underscores, and renames such keys on first use.
							StringSettings = new Dictionary<string, string>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								string _val = iprot.ReadString();
								StringSettings[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_stringSettings = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.Map)
						{
							// Values arrive as doubles; GetIntSetting and GetFloatSetting convert
							// them on each read, not here.
							NumericalSettings = new Dictionary<string, double>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								double _val = iprot.ReadDouble();
								NumericalSettings[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_numericalSettings = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.Map)
						{
							// Any data entries under keys 0 and -1 are replaced later by
							// Decorate's sentinel.
							Levels = new Dictionary<int, LevelEntry>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								int _key = iprot.ReadI32();
								LevelEntry _val = new LevelEntry();
								_val.Read(iprot);
								Levels[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_levels = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == TType.Map)
						{
							LevelBuckets = new Dictionary<string, LevelBucket>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								LevelBucket _val = new LevelBucket();
								_val.Read(iprot);
								LevelBuckets[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_levelBuckets = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == TType.Map)
						{
							this.Rarity = new Dictionary<Rarity, RarityEntry>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								// The int is cast without validation, so an unknown number becomes
								// a Rarity value with no named member rather than an error.
								Rarity _key = (Rarity)iprot.ReadI32();
								RarityEntry _val = new RarityEntry();
								_val.Read(iprot);
								this.Rarity[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_rarity = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == TType.Map)
						{
							Formations = new Dictionary<string, List<Formation>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<Formation> _val = new List<Formation>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									Formation _elem = new Formation();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								Formations[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_formations = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == TType.Map)
						{
							MissionRewardBrackets = new Dictionary<string, MissionRewardBracket>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								MissionRewardBracket _val = new MissionRewardBracket();
								_val.Read(iprot);
								MissionRewardBrackets[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missionRewardBrackets = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == TType.Map)
						{
							MatchmakingSettings = new Dictionary<string, MatchmakingSetting>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								MatchmakingSetting _val = new MatchmakingSetting();
								_val.Read(iprot);
								MatchmakingSettings[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_matchmakingSettings = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == TType.Map)
						{
							StarRatings = new Dictionary<int, StarRating>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								int _key = iprot.ReadI32();
								StarRating _val = new StarRating();
								_val.Read(iprot);
								StarRatings[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_starRatings = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == TType.Map)
						{
							CharacterDefaults = new Dictionary<string, CharacterDefault>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								CharacterDefault _val = new CharacterDefault();
								_val.Read(iprot);
								CharacterDefaults[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_characterDefaults = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 25:
						if (field.Type == TType.Map)
						{
							// Optional: assigning through the setter flags __isset.arraySettings.
							// That is why no local flag is set here and a missing field 25 does
							// not fail Read.
							ArraySettings = new Dictionary<string, StringArraySetting>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								StringArraySetting _val = new StringArraySetting();
								_val.Read(iprot);
								ArraySettings[_key] = _val;
							}
							// Presence was already recorded by the setter before the entries were
							// added, so the flag does not depend on the map being non-empty.
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 26:
						if (field.Type == TType.Map)
						{
							MissionSpawnPoints = new Dictionary<string, List<MissionSpawnPoint>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionSpawnPoint> _val = new List<MissionSpawnPoint>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionSpawnPoint _elem = new MissionSpawnPoint();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								MissionSpawnPoints[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missionSpawnPoints = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 27:
						if (field.Type == TType.Map)
						{
							BlurbImages = new Dictionary<int, BlurbImageAsset>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								int _key = iprot.ReadI32();
								BlurbImageAsset _val = new BlurbImageAsset();
								_val.Read(iprot);
								BlurbImages[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 29:
						if (field.Type == TType.Map)
						{
							Destructibles = new Dictionary<string, Destructible>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Destructible _val = new Destructible();
								_val.Read(iprot);
								Destructibles[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_destructibles = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Same list-valued map shape as the required ones, but optional. When id 30 is
					// absent, EventRewards and its flag keep whatever they held before Read.
					case 30:
						if (field.Type == TType.Map)
						{
							EventRewards = new Dictionary<string, List<EventReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<EventReward> _val = new List<EventReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									EventReward _elem = new EventReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								EventRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 31:
						if (field.Type == TType.Map)
						{
							EventLeaderboardRewards = new Dictionary<string, List<EventLeaderboardReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<EventLeaderboardReward> _val = new List<EventLeaderboardReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									EventLeaderboardReward _elem = new EventLeaderboardReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								EventLeaderboardRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_eventLeaderboardRewards = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 32:
						if (field.Type == TType.Map)
						{
							Maps = new Dictionary<string, MissionMap>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								MissionMap _val = new MissionMap();
								_val.Read(iprot);
								Maps[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_maps = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 33:
						if (field.Type == TType.Map)
						{
							AffinityRelationships = new Dictionary<CharacterClass, List<AffinityRelationship>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								// Map keys are CharacterClass values cast from the raw int,
								// unvalidated, as with Rarity.
								CharacterClass _key = (CharacterClass)iprot.ReadI32();
								List<AffinityRelationship> _val = new List<AffinityRelationship>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									AffinityRelationship _elem = new AffinityRelationship();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								AffinityRelationships[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_affinityRelationships = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 34:
						if (field.Type == TType.Map)
						{
							this.StatusEffectVfx = new Dictionary<EffectType, StatusEffectVfx>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								// EffectType keys are cast from the int the same way and are
								// written back as that int by Write.
								EffectType _key = (EffectType)iprot.ReadI32();
								StatusEffectVfx _val = new StatusEffectVfx();
								_val.Read(iprot);
								this.StatusEffectVfx[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_statusEffectVfx = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 40:
						if (field.Type == TType.Map)
						{
							MessageTransportRules = new Dictionary<string, MessageTransportRule>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								MessageTransportRule _val = new MessageTransportRule();
								_val.Read(iprot);
								MessageTransportRules[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_messageTransportRules = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 41:
						if (field.Type == TType.Map)
						{
							this.Gacha = new Dictionary<string, Gacha>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Gacha _val = new Gacha();
								_val.Read(iprot);
								this.Gacha[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gacha = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 42:
						if (field.Type == TType.Map)
						{
							GachaOffers = new Dictionary<string, GachaOffer>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaOffer _val = new GachaOffer();
								_val.Read(iprot);
								GachaOffers[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaOffers = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 43:
						if (field.Type == TType.Map)
						{
							this.GachaOffersOtherText = new Dictionary<string, List<GachaOffersOtherText>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<GachaOffersOtherText> _val = new List<GachaOffersOtherText>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									GachaOffersOtherText _elem = new GachaOffersOtherText();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								this.GachaOffersOtherText[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaOffersOtherText = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 44:
						if (field.Type == TType.Map)
						{
							GachaWeights = new Dictionary<string, GachaWeight>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaWeight _val = new GachaWeight();
								_val.Read(iprot);
								GachaWeights[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaWeights = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 45:
						if (field.Type == TType.Map)
						{
							GachaBuckets = new Dictionary<string, GachaBucket>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaBucket _val = new GachaBucket();
								_val.Read(iprot);
								GachaBuckets[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaBuckets = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 46:
						if (field.Type == TType.Map)
						{
							GachaSkinsAndSkills = new Dictionary<string, GachaSkinSkill>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaSkinSkill _val = new GachaSkinSkill();
								_val.Read(iprot);
								GachaSkinsAndSkills[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaSkinsAndSkills = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 47:
						if (field.Type == TType.Map)
						{
							PromotionRewards = new Dictionary<string, List<TierPromotionReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<TierPromotionReward> _val = new List<TierPromotionReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									TierPromotionReward _elem = new TierPromotionReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								PromotionRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_promotionRewards = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 48:
						if (field.Type == TType.Map)
						{
							DemotionRewards = new Dictionary<string, List<TierDemotionReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<TierDemotionReward> _val = new List<TierDemotionReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									TierDemotionReward _elem = new TierDemotionReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								DemotionRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_demotionRewards = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 49:
						if (field.Type == TType.Map)
						{
							StoreItems = new Dictionary<string, StoreItem>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								StoreItem _val = new StoreItem();
								_val.Read(iprot);
								StoreItems[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 50:
						if (field.Type == TType.Map)
						{
							CurrencyItems = new Dictionary<string, CurrencyItem>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								CurrencyItem _val = new CurrencyItem();
								_val.Read(iprot);
								CurrencyItems[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 51:
						if (field.Type == TType.Map)
						{
							MissionVolumes = new Dictionary<string, List<MissionVolume>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionVolume> _val = new List<MissionVolume>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionVolume _elem = new MissionVolume();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								MissionVolumes[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_missionVolumes = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 52:
						if (field.Type == TType.Map)
						{
							LocalNotifications = new Dictionary<string, LocalNotificationSpec>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								LocalNotificationSpec _val = new LocalNotificationSpec();
								_val.Read(iprot);
								LocalNotifications[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 53:
						if (field.Type == TType.Map)
						{
							Interactives = new Dictionary<string, Interactive>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Interactive _val = new Interactive();
								_val.Read(iprot);
								Interactives[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_interactives = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 54:
						if (field.Type == TType.Map)
						{
							this.GachaGuarantee = new Dictionary<string, GachaGuarantee>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaGuarantee _val = new GachaGuarantee();
								_val.Read(iprot);
								this.GachaGuarantee[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_gachaGuarantee = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 55:
						// Checked against TType.List, not Map, because this field is a top-level
						// list rather than a map.
						if (field.Type == TType.List)
						{
							// Elements are appended in wire order, which GetMissionUnlockFor
							// depends on when several unlocks match.
							MissionUnlocks = new List<MissionUnlock>();
							TList _list = iprot.ReadListBegin();
							for (int _j = 0; _j < _list.Count; ++_j)
							{
								MissionUnlock _elem = new MissionUnlock();
								_elem.Read(iprot);
								MissionUnlocks.Add(_elem);
							}
							iprot.ReadListEnd();
							isset_missionUnlocks = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 56:
						if (field.Type == TType.Map)
						{
							MissionUnlockRewards = new Dictionary<string, List<MissionUnlockReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionUnlockReward> _val = new List<MissionUnlockReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionUnlockReward _elem = new MissionUnlockReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								MissionUnlockRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 57:
						if (field.Type == TType.Map)
						{
							Achievements = new Dictionary<string, List<AchievementDefinition>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<AchievementDefinition> _val = new List<AchievementDefinition>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									AchievementDefinition _elem = new AchievementDefinition();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								Achievements[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 58:
						if (field.Type == TType.Map)
						{
							Bots = new Dictionary<string, Bot>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Bot _val = new Bot();
								_val.Read(iprot);
								Bots[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_bots = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 59:
						if (field.Type == TType.Map)
						{
							LootGroups = new Dictionary<string, List<Loot>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<Loot> _val = new List<Loot>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									Loot _elem = new Loot();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								LootGroups[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_lootGroups = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 60:
						if (field.Type == TType.List)
						{
							// The setter flags __isset.friendInviterRewards before any element is
							// added; the elements are then appended to the list the property
							// returns.
							FriendInviterRewards = new List<FriendInviterReward>();
							TList _list = iprot.ReadListBegin();
							for (int _j = 0; _j < _list.Count; ++_j)
							{
								FriendInviterReward _elem = new FriendInviterReward();
								_elem.Read(iprot);
								FriendInviterRewards.Add(_elem);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 61:
						if (field.Type == TType.List)
						{
							FriendInviteeRewards = new List<FriendInviteeReward>();
							TList _list = iprot.ReadListBegin();
							for (int _j = 0; _j < _list.Count; ++_j)
							{
								FriendInviteeReward _elem = new FriendInviteeReward();
								_elem.Read(iprot);
								FriendInviteeRewards.Add(_elem);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 62:
						if (field.Type == TType.Map)
						{
							this.Inventory = new Dictionary<string, Inventory>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								Inventory _val = new Inventory();
								_val.Read(iprot);
								this.Inventory[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 63:
						if (field.Type == TType.Map)
						{
							GachaPopups = new Dictionary<string, GachaPopup>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								GachaPopup _val = new GachaPopup();
								_val.Read(iprot);
								GachaPopups[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 64:
						if (field.Type == TType.Map)
						{
							StoryArcs = new Dictionary<string, StoryArc>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								StoryArc _val = new StoryArc();
								_val.Read(iprot);
								StoryArcs[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 65:
						if (field.Type == TType.Map)
						{
							StoryIssues = new Dictionary<string, StoryIssue>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								StoryIssue _val = new StoryIssue();
								_val.Read(iprot);
								StoryIssues[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 66:
						if (field.Type == TType.Map)
						{
							StoryMissions = new Dictionary<string, StoryMission>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								StoryMission _val = new StoryMission();
								_val.Read(iprot);
								StoryMissions[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 67:
						if (field.Type == TType.Map)
						{
							StoryMissionWaves = new Dictionary<string, List<MissionWave>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionWave> _val = new List<MissionWave>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionWave _elem = new MissionWave();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								StoryMissionWaves[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 68:
						if (field.Type == TType.Map)
						{
							StoryMissionTriggers = new Dictionary<string, List<MissionTrigger>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<MissionTrigger> _val = new List<MissionTrigger>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									MissionTrigger _elem = new MissionTrigger();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								StoryMissionTriggers[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 69:
						if (field.Type == TType.Map)
						{
							// Reuses the LevelEntry shape, but Decorate's sentinels go into
							// Levels, not into this table.
							StoryLevels = new Dictionary<int, LevelEntry>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								int _key = iprot.ReadI32();
								LevelEntry _val = new LevelEntry();
								_val.Read(iprot);
								StoryLevels[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 70:
						if (field.Type == TType.Map)
						{
							StoryRewards = new Dictionary<string, List<StoryReward>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<StoryReward> _val = new List<StoryReward>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									StoryReward _elem = new StoryReward();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								StoryRewards[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 100:
						if (field.Type == TType.Map)
						{
							// The helper builds the complete map before the setter runs, so L_en
							// is replaced, and its flag set, only once the whole map has been
							// read.
							L_en = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 105:
						if (field.Type == TType.Map)
						{
							L_koKR = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 106:
						if (field.Type == TType.Map)
						{
							L_ptBR = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 107:
						if (field.Type == TType.Map)
						{
							L_jaJP = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 108:
						if (field.Type == TType.Map)
						{
							L_esES = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 109:
						if (field.Type == TType.Map)
						{
							L_laNZ = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 110:
						if (field.Type == TType.Map)
						{
							L_zhCN = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 111:
						if (field.Type == TType.Map)
						{
							L_enUS = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 112:
						if (field.Type == TType.Map)
						{
							L_frFR = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 113:
						if (field.Type == TType.Map)
						{
							L_deDE = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 114:
						if (field.Type == TType.Map)
						{
							L_itIT = ReadStringMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 120:
						if (field.Type == TType.Map)
						{
							CharacterXpItems = new Dictionary<string, CharacterXpItem>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								CharacterXpItem _val = new CharacterXpItem();
								_val.Read(iprot);
								CharacterXpItems[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_characterXpItems = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 125:
						if (field.Type == TType.Map)
						{
							DailyLoginBonuses = new Dictionary<string, DailyLoginBonus>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								DailyLoginBonus _val = new DailyLoginBonus();
								_val.Read(iprot);
								DailyLoginBonuses[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_dailyLoginBonuses = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 126:
						if (field.Type == TType.Map)
						{
							this.SuitAdvertisingStats = new Dictionary<string, SuitAdvertisingStats>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								SuitAdvertisingStats _val = new SuitAdvertisingStats();
								_val.Read(iprot);
								this.SuitAdvertisingStats[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 130:
						if (field.Type == TType.Map)
						{
							SideMissions = new Dictionary<string, SideMission>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								SideMission _val = new SideMission();
								_val.Read(iprot);
								SideMissions[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 150:
						if (field.Type == TType.Map)
						{
							Cutscenes = new Dictionary<string, List<CutsceneNode>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<CutsceneNode> _val = new List<CutsceneNode>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									CutsceneNode _elem = new CutsceneNode();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								Cutscenes[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_cutscenes = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 160:
						if (field.Type == TType.Map)
						{
							SkinMigration = new Dictionary<string, SkinMigrationLookup>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								SkinMigrationLookup _val = new SkinMigrationLookup();
								_val.Read(iprot);
								SkinMigration[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_skinMigration = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 161:
						if (field.Type == TType.Map)
						{
							SkillMigration = new Dictionary<string, SkillMigrationLookup>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								SkillMigrationLookup _val = new SkillMigrationLookup();
								_val.Read(iprot);
								SkillMigration[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_skillMigration = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 170:
						if (field.Type == TType.Map)
						{
							// Values here are lists of plain strings, read by the helper rather
							// than as structs.
							SkinToSkillsMap = ReadStringListMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 171:
						if (field.Type == TType.Map)
						{
							SkillToSkinsMap = ReadStringListMap(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 172:
						if (field.Type == TType.Map)
						{
							SkillMultipliers = new Dictionary<string, List<SkillMultiplier>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<SkillMultiplier> _val = new List<SkillMultiplier>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									SkillMultiplier _elem = new SkillMultiplier();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								SkillMultipliers[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 180:
						if (field.Type == TType.Map)
						{
							this.SkillLeveling = new Dictionary<int, SkillLeveling>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								int _key = iprot.ReadI32();
								SkillLeveling _val = new SkillLeveling();
								_val.Read(iprot);
								this.SkillLeveling[_key] = _val;
							}
							iprot.ReadMapEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 190:
						if (field.Type == TType.Map)
						{
							PrestigeBonuses = new Dictionary<string, List<PrestigeBonus>>();
							TMap _map = iprot.ReadMapBegin();
							for (int _i = 0; _i < _map.Count; ++_i)
							{
								string _key = iprot.ReadString();
								List<PrestigeBonus> _val = new List<PrestigeBonus>();
								TList _list = iprot.ReadListBegin();
								for (int _j = 0; _j < _list.Count; ++_j)
								{
									PrestigeBonus _elem = new PrestigeBonus();
									_elem.Read(iprot);
									_val.Add(_elem);
								}
								iprot.ReadListEnd();
								PrestigeBonuses[_key] = _val;
							}
							iprot.ReadMapEnd();
							isset_prestigeBonuses = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// An unknown id is skipped according to its wire type, so the reader stays
					// aligned with the field that follows.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			// Closes the struct before validation, so even a failing Read has consumed the whole
			// struct from the stream.
			iprot.ReadStructEnd();
			// Only the 49 required fields are checked here; a missing optional field never fails
			// Read.
			if (!isset_version || !isset_seasons || !isset_tiers || !isset_characters || !isset_skins
				|| !isset_planets || !isset_missions || !isset_missionWaves || !isset_missionTriggers
				|| !isset_skills || !isset_currencies || !isset_battleEnergyBoosts || !isset_stringSettings
				|| !isset_numericalSettings || !isset_levels || !isset_levelBuckets || !isset_rarity
				|| !isset_formations || !isset_missionRewardBrackets || !isset_matchmakingSettings
				|| !isset_starRatings || !isset_characterDefaults || !isset_missionSpawnPoints
				|| !isset_destructibles || !isset_eventLeaderboardRewards || !isset_maps
				|| !isset_affinityRelationships || !isset_statusEffectVfx || !isset_messageTransportRules
				|| !isset_gacha || !isset_gachaOffers || !isset_gachaOffersOtherText || !isset_gachaWeights
				|| !isset_gachaBuckets || !isset_gachaSkinsAndSkills || !isset_promotionRewards
				|| !isset_demotionRewards || !isset_missionVolumes || !isset_interactives
				|| !isset_gachaGuarantee || !isset_missionUnlocks || !isset_bots || !isset_lootGroups
				|| !isset_characterXpItems || !isset_dailyLoginBonuses || !isset_cutscenes
				|| !isset_skinMigration || !isset_skillMigration || !isset_prestigeBonuses)
			{
				// INVALID_DATA is the error code the caller sees when a required field is missing
				// or arrived with the wrong wire type.
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Reads a map with string keys and values into a new dictionary; a repeated key keeps its
		/// last value. The caller has already checked that the field's wire type is Map.
		/// </summary>
		private static Dictionary<string, string> ReadStringMap(TProtocol iprot)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			TMap _map = iprot.ReadMapBegin();
			for (int _i = 0; _i < _map.Count; ++_i)
			{
				string _key = iprot.ReadString();
				string _val = iprot.ReadString();
				result[_key] = _val;
			}
			iprot.ReadMapEnd();
			return result;
		}

		/// <summary>
		/// Reads a map from strings to lists of strings, building a new list per key. Each key's
		/// list is read completely before the next key.
		/// </summary>
		private static Dictionary<string, List<string>> ReadStringListMap(TProtocol iprot)
		{
			Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
			TMap _map = iprot.ReadMapBegin();
			for (int _i = 0; _i < _map.Count; ++_i)
			{
				string _key = iprot.ReadString();
				List<string> _val = new List<string>();
				TList _list = iprot.ReadListBegin();
				for (int _j = 0; _j < _list.Count; ++_j)
				{
					_val.Add(iprot.ReadString());
				}
				iprot.ReadListEnd();
				result[_key] = _val;
			}
			iprot.ReadMapEnd();
			return result;
		}

		/// <summary>
		/// Writes one string-to-string map as a complete field under the given name and id. It sets
		/// Name, Type and ID on the field object it is given before writing the header, and closes
		/// the field itself.
		/// </summary>
		private static void WriteStringMap(TProtocol oprot, TField field, string name, short id, Dictionary<string, string> map)
		{
			field.Name = name;
			field.Type = TType.Map;
			field.ID = id;
			oprot.WriteFieldBegin(field);
			// The header declares string keys, string values and map.Count entries; the loop must
			// write exactly that many pairs.
			oprot.WriteMapBegin(new TMap(TType.String, TType.String, map.Count));
			// Iterates Keys and indexes back into the map for each key, so the map must not change
			// while it is being written.
			foreach (string _iter in map.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteString(map[_iter]);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}

		/// <summary>
		/// Works like WriteStringMap, but each value is a list: a list header with its element
		/// count, then each string.
		/// </summary>
		private static void WriteStringListMap(TProtocol oprot, TField field, string name, short id, Dictionary<string, List<string>> map)
		{
			field.Name = name;
			field.Type = TType.Map;
			field.ID = id;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, map.Count));
			foreach (string _iter in map.Keys)
			{
				oprot.WriteString(_iter);
				// The inner list header carries its own count, which must equal the strings
				// written for that key.
				oprot.WriteListBegin(new TList(TType.String, map[_iter].Count));
				foreach (string _elem in map[_iter])
				{
					oprot.WriteString(_elem);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}

		/// <summary>
		/// Writes fields in ascending id order. Required fields are written unconditionally and
		/// fail on a null collection; optional ones are written only when non-null and flagged.
		/// Entries renamed or added by the settings getters, and the level sentinels from Decorate,
		/// are written too, so the output can differ from what was read.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			// Read here matches fields by id, not by name, so the struct and field names matter
			// only to protocols that write names.
			TStruct struc = new TStruct("Model");
			oprot.WriteStructBegin(struc);
			// One TField is reused for every field; each block overwrites Name, Type and ID before
			// WriteFieldBegin.
			TField field = new TField();
			field.Name = "version";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Version);
			oprot.WriteFieldEnd();
			field.Name = "seasons";
			field.Type = TType.Map;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			// The header's count must equal the number of key and struct pairs written below, or a
			// reader goes out of step.
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Seasons.Count));
			foreach (string _iter in Seasons.Keys)
			{
				oprot.WriteString(_iter);
				Seasons[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "tiers";
			field.Type = TType.Map;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Tiers.Count));
			foreach (string _iter in Tiers.Keys)
			{
				oprot.WriteString(_iter);
				Tiers[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "characters";
			field.Type = TType.Map;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Characters.Count));
			foreach (string _iter in Characters.Keys)
			{
				oprot.WriteString(_iter);
				Characters[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "skins";
			field.Type = TType.Map;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			// Icon names are written as they currently are, lowercased if Decorate has run.
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Skins.Count));
			foreach (string _iter in Skins.Keys)
			{
				oprot.WriteString(_iter);
				Skins[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "planets";
			field.Type = TType.Map;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Planets.Count));
			foreach (string _iter in Planets.Keys)
			{
				oprot.WriteString(_iter);
				Planets[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "missions";
			field.Type = TType.Map;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Missions.Count));
			foreach (string _iter in Missions.Keys)
			{
				oprot.WriteString(_iter);
				Missions[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "missionWaves";
			field.Type = TType.Map;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, MissionWaves.Count));
			foreach (string _iter in MissionWaves.Keys)
			{
				oprot.WriteString(_iter);
				// In list-valued maps, each key is followed by its own list header and elements.
				oprot.WriteListBegin(new TList(TType.Struct, MissionWaves[_iter].Count));
				foreach (MissionWave _elem in MissionWaves[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "missionTriggers";
			field.Type = TType.Map;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, MissionTriggers.Count));
			foreach (string _iter in MissionTriggers.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, MissionTriggers[_iter].Count));
				foreach (MissionTrigger _elem in MissionTriggers[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "skills";
			field.Type = TType.Map;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.Skills.Count));
			foreach (string _iter in this.Skills.Keys)
			{
				oprot.WriteString(_iter);
				this.Skills[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "currencies";
			field.Type = TType.Map;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Currencies.Count));
			foreach (string _iter in Currencies.Keys)
			{
				oprot.WriteString(_iter);
				Currencies[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "battleEnergyBoosts";
			field.Type = TType.Map;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, BattleEnergyBoosts.Count));
			foreach (string _iter in BattleEnergyBoosts.Keys)
			{
				oprot.WriteString(_iter);
				BattleEnergyBoosts[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// StringSettings goes through the shared helper under id 13, including any keys the
			// settings getters renamed or added.
			WriteStringMap(oprot, field, "stringSettings", 13, StringSettings);
			field.Name = "numericalSettings";
			field.Type = TType.Map;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			// Includes defaults cached by GetDoubleSetting, so a setting that was only ever
			// defaulted is written as if the data had carried it.
			oprot.WriteMapBegin(new TMap(TType.String, TType.Double, NumericalSettings.Count));
			foreach (string _iter in NumericalSettings.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteDouble(NumericalSettings[_iter]);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "levels";
			field.Type = TType.Map;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			// Includes keys 0 and -1 if Decorate has run, so data written after Decorate carries
			// the sentinel entries.
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Levels.Count));
			foreach (int _iter in Levels.Keys)
			{
				oprot.WriteI32(_iter);
				Levels[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "levelBuckets";
			field.Type = TType.Map;
			field.ID = 16;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, LevelBuckets.Count));
			foreach (string _iter in LevelBuckets.Keys)
			{
				oprot.WriteString(_iter);
				LevelBuckets[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "rarity";
			field.Type = TType.Map;
			field.ID = 17;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.Rarity.Count));
			foreach (Rarity _iter in this.Rarity.Keys)
			{
				// Enum keys go out as their int value, which Read casts back to Rarity.
				oprot.WriteI32((int)_iter);
				this.Rarity[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "formations";
			field.Type = TType.Map;
			field.ID = 18;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, Formations.Count));
			foreach (string _iter in Formations.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, Formations[_iter].Count));
				foreach (Formation _elem in Formations[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "missionRewardBrackets";
			field.Type = TType.Map;
			field.ID = 20;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, MissionRewardBrackets.Count));
			foreach (string _iter in MissionRewardBrackets.Keys)
			{
				oprot.WriteString(_iter);
				MissionRewardBrackets[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "matchmakingSettings";
			field.Type = TType.Map;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, MatchmakingSettings.Count));
			foreach (string _iter in MatchmakingSettings.Keys)
			{
				oprot.WriteString(_iter);
				MatchmakingSettings[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "starRatings";
			field.Type = TType.Map;
			field.ID = 23;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, StarRatings.Count));
			foreach (int _iter in StarRatings.Keys)
			{
				oprot.WriteI32(_iter);
				StarRatings[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "characterDefaults";
			field.Type = TType.Map;
			field.ID = 24;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, CharacterDefaults.Count));
			foreach (string _iter in CharacterDefaults.Keys)
			{
				oprot.WriteString(_iter);
				CharacterDefaults[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// First optional field. It is emitted only when the value is non-null and its flag is
			// set, so a table assigned and later set to null is skipped as well.
			if (ArraySettings != null && __isset.arraySettings)
			{
				field.Name = "arraySettings";
				field.Type = TType.Map;
				field.ID = 25;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ArraySettings.Count));
				foreach (string _iter in ArraySettings.Keys)
				{
					oprot.WriteString(_iter);
					ArraySettings[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "missionSpawnPoints";
			field.Type = TType.Map;
			field.ID = 26;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, MissionSpawnPoints.Count));
			foreach (string _iter in MissionSpawnPoints.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, MissionSpawnPoints[_iter].Count));
				foreach (MissionSpawnPoint _elem in MissionSpawnPoints[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// Same guard as ArraySettings. Its entries go out with int keys, matching the ReadI32
			// keys that Read expects for id 27.
			if (BlurbImages != null && __isset.blurbImages)
			{
				field.Name = "blurbImages";
				field.Type = TType.Map;
				field.ID = 27;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, BlurbImages.Count));
				foreach (int _iter in BlurbImages.Keys)
				{
					oprot.WriteI32(_iter);
					BlurbImages[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "destructibles";
			field.Type = TType.Map;
			field.ID = 29;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Destructibles.Count));
			foreach (string _iter in Destructibles.Keys)
			{
				oprot.WriteString(_iter);
				Destructibles[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			if (EventRewards != null && __isset.eventRewards)
			{
				field.Name = "eventRewards";
				field.Type = TType.Map;
				field.ID = 30;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, EventRewards.Count));
				foreach (string _iter in EventRewards.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, EventRewards[_iter].Count));
					foreach (EventReward _elem in EventRewards[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "eventLeaderboardRewards";
			field.Type = TType.Map;
			field.ID = 31;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, EventLeaderboardRewards.Count));
			foreach (string _iter in EventLeaderboardRewards.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, EventLeaderboardRewards[_iter].Count));
				foreach (EventLeaderboardReward _elem in EventLeaderboardRewards[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "maps";
			field.Type = TType.Map;
			field.ID = 32;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Maps.Count));
			foreach (string _iter in Maps.Keys)
			{
				oprot.WriteString(_iter);
				Maps[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "affinityRelationships";
			field.Type = TType.Map;
			field.ID = 33;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.List, AffinityRelationships.Count));
			foreach (CharacterClass _iter in AffinityRelationships.Keys)
			{
				// The CharacterClass key is written as its int, mirroring the cast in Read.
				oprot.WriteI32((int)_iter);
				oprot.WriteListBegin(new TList(TType.Struct, AffinityRelationships[_iter].Count));
				foreach (AffinityRelationship _elem in AffinityRelationships[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "statusEffectVfx";
			field.Type = TType.Map;
			field.ID = 34;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.StatusEffectVfx.Count));
			foreach (EffectType _iter in this.StatusEffectVfx.Keys)
			{
				oprot.WriteI32((int)_iter);
				this.StatusEffectVfx[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "messageTransportRules";
			field.Type = TType.Map;
			field.ID = 40;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, MessageTransportRules.Count));
			foreach (string _iter in MessageTransportRules.Keys)
			{
				oprot.WriteString(_iter);
				MessageTransportRules[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gacha";
			field.Type = TType.Map;
			field.ID = 41;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.Gacha.Count));
			foreach (string _iter in this.Gacha.Keys)
			{
				oprot.WriteString(_iter);
				this.Gacha[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaOffers";
			field.Type = TType.Map;
			field.ID = 42;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GachaOffers.Count));
			foreach (string _iter in GachaOffers.Keys)
			{
				oprot.WriteString(_iter);
				GachaOffers[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaOffersOtherText";
			field.Type = TType.Map;
			field.ID = 43;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, this.GachaOffersOtherText.Count));
			foreach (string _iter in this.GachaOffersOtherText.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, this.GachaOffersOtherText[_iter].Count));
				foreach (GachaOffersOtherText _elem in this.GachaOffersOtherText[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaWeights";
			field.Type = TType.Map;
			field.ID = 44;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GachaWeights.Count));
			foreach (string _iter in GachaWeights.Keys)
			{
				oprot.WriteString(_iter);
				GachaWeights[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaBuckets";
			field.Type = TType.Map;
			field.ID = 45;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GachaBuckets.Count));
			foreach (string _iter in GachaBuckets.Keys)
			{
				oprot.WriteString(_iter);
				GachaBuckets[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaSkinsAndSkills";
			field.Type = TType.Map;
			field.ID = 46;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GachaSkinsAndSkills.Count));
			foreach (string _iter in GachaSkinsAndSkills.Keys)
			{
				oprot.WriteString(_iter);
				GachaSkinsAndSkills[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "promotionRewards";
			field.Type = TType.Map;
			field.ID = 47;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, PromotionRewards.Count));
			foreach (string _iter in PromotionRewards.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, PromotionRewards[_iter].Count));
				foreach (TierPromotionReward _elem in PromotionRewards[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "demotionRewards";
			field.Type = TType.Map;
			field.ID = 48;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, DemotionRewards.Count));
			foreach (string _iter in DemotionRewards.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, DemotionRewards[_iter].Count));
				foreach (TierDemotionReward _elem in DemotionRewards[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			if (StoreItems != null && __isset.storeItems)
			{
				field.Name = "storeItems";
				field.Type = TType.Map;
				field.ID = 49;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, StoreItems.Count));
				foreach (string _iter in StoreItems.Keys)
				{
					oprot.WriteString(_iter);
					StoreItems[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (CurrencyItems != null && __isset.currencyItems)
			{
				field.Name = "currencyItems";
				field.Type = TType.Map;
				field.ID = 50;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, CurrencyItems.Count));
				foreach (string _iter in CurrencyItems.Keys)
				{
					oprot.WriteString(_iter);
					CurrencyItems[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "missionVolumes";
			field.Type = TType.Map;
			field.ID = 51;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, MissionVolumes.Count));
			foreach (string _iter in MissionVolumes.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, MissionVolumes[_iter].Count));
				foreach (MissionVolume _elem in MissionVolumes[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			if (LocalNotifications != null && __isset.localNotifications)
			{
				field.Name = "localNotifications";
				field.Type = TType.Map;
				field.ID = 52;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, LocalNotifications.Count));
				foreach (string _iter in LocalNotifications.Keys)
				{
					oprot.WriteString(_iter);
					LocalNotifications[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "interactives";
			field.Type = TType.Map;
			field.ID = 53;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Interactives.Count));
			foreach (string _iter in Interactives.Keys)
			{
				oprot.WriteString(_iter);
				Interactives[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "gachaGuarantee";
			field.Type = TType.Map;
			field.ID = 54;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.GachaGuarantee.Count));
			foreach (string _iter in this.GachaGuarantee.Keys)
			{
				oprot.WriteString(_iter);
				this.GachaGuarantee[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "missionUnlocks";
			field.Type = TType.List;
			field.ID = 55;
			oprot.WriteFieldBegin(field);
			// The list is written in its current order, which Read restores and
			// GetMissionUnlockFor relies on.
			oprot.WriteListBegin(new TList(TType.Struct, MissionUnlocks.Count));
			foreach (MissionUnlock _elem in MissionUnlocks)
			{
				_elem.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
			if (MissionUnlockRewards != null && __isset.missionUnlockRewards)
			{
				field.Name = "missionUnlockRewards";
				field.Type = TType.Map;
				field.ID = 56;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, MissionUnlockRewards.Count));
				foreach (string _iter in MissionUnlockRewards.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, MissionUnlockRewards[_iter].Count));
					foreach (MissionUnlockReward _elem in MissionUnlockRewards[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (Achievements != null && __isset.achievements)
			{
				field.Name = "achievements";
				field.Type = TType.Map;
				field.ID = 57;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, Achievements.Count));
				foreach (string _iter in Achievements.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, Achievements[_iter].Count));
					foreach (AchievementDefinition _elem in Achievements[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "bots";
			field.Type = TType.Map;
			field.ID = 58;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Bots.Count));
			foreach (string _iter in Bots.Keys)
			{
				oprot.WriteString(_iter);
				Bots[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "lootGroups";
			field.Type = TType.Map;
			field.ID = 59;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, LootGroups.Count));
			foreach (string _iter in LootGroups.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, LootGroups[_iter].Count));
				foreach (Loot _elem in LootGroups[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// Optional list fields use the same null-and-flag guard as optional maps.
			if (FriendInviterRewards != null && __isset.friendInviterRewards)
			{
				field.Name = "friendInviterRewards";
				field.Type = TType.List;
				field.ID = 60;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.Struct, FriendInviterRewards.Count));
				foreach (FriendInviterReward _elem in FriendInviterRewards)
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			if (FriendInviteeRewards != null && __isset.friendInviteeRewards)
			{
				field.Name = "friendInviteeRewards";
				field.Type = TType.List;
				field.ID = 61;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.Struct, FriendInviteeRewards.Count));
				foreach (FriendInviteeReward _elem in FriendInviteeRewards)
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			if (this.Inventory != null && __isset.inventory)
			{
				field.Name = "inventory";
				field.Type = TType.Map;
				field.ID = 62;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.Inventory.Count));
				foreach (string _iter in this.Inventory.Keys)
				{
					oprot.WriteString(_iter);
					this.Inventory[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (GachaPopups != null && __isset.gachaPopups)
			{
				field.Name = "gachaPopups";
				field.Type = TType.Map;
				field.ID = 63;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GachaPopups.Count));
				foreach (string _iter in GachaPopups.Keys)
				{
					oprot.WriteString(_iter);
					GachaPopups[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryArcs != null && __isset.storyArcs)
			{
				field.Name = "storyArcs";
				field.Type = TType.Map;
				field.ID = 64;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, StoryArcs.Count));
				foreach (string _iter in StoryArcs.Keys)
				{
					oprot.WriteString(_iter);
					StoryArcs[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryIssues != null && __isset.storyIssues)
			{
				field.Name = "storyIssues";
				field.Type = TType.Map;
				field.ID = 65;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, StoryIssues.Count));
				foreach (string _iter in StoryIssues.Keys)
				{
					oprot.WriteString(_iter);
					StoryIssues[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryMissions != null && __isset.storyMissions)
			{
				field.Name = "storyMissions";
				field.Type = TType.Map;
				field.ID = 66;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, StoryMissions.Count));
				foreach (string _iter in StoryMissions.Keys)
				{
					oprot.WriteString(_iter);
					StoryMissions[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryMissionWaves != null && __isset.storyMissionWaves)
			{
				field.Name = "storyMissionWaves";
				field.Type = TType.Map;
				field.ID = 67;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, StoryMissionWaves.Count));
				foreach (string _iter in StoryMissionWaves.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, StoryMissionWaves[_iter].Count));
					foreach (MissionWave _elem in StoryMissionWaves[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryMissionTriggers != null && __isset.storyMissionTriggers)
			{
				field.Name = "storyMissionTriggers";
				field.Type = TType.Map;
				field.ID = 68;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, StoryMissionTriggers.Count));
				foreach (string _iter in StoryMissionTriggers.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, StoryMissionTriggers[_iter].Count));
					foreach (MissionTrigger _elem in StoryMissionTriggers[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryLevels != null && __isset.storyLevels)
			{
				field.Name = "storyLevels";
				field.Type = TType.Map;
				field.ID = 69;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, StoryLevels.Count));
				foreach (int _iter in StoryLevels.Keys)
				{
					oprot.WriteI32(_iter);
					StoryLevels[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (StoryRewards != null && __isset.storyRewards)
			{
				field.Name = "storyRewards";
				field.Type = TType.Map;
				field.ID = 70;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, StoryRewards.Count));
				foreach (string _iter in StoryRewards.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, StoryRewards[_iter].Count));
					foreach (StoryReward _elem in StoryRewards[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			// Each string table is emitted on its own under its id, and they follow one another in
			// ascending id order.
			if (L_en != null && __isset.L_en)
			{
				WriteStringMap(oprot, field, "L_en", 100, L_en);
			}
			if (L_koKR != null && __isset.L_koKR)
			{
				WriteStringMap(oprot, field, "L_koKR", 105, L_koKR);
			}
			if (L_ptBR != null && __isset.L_ptBR)
			{
				WriteStringMap(oprot, field, "L_ptBR", 106, L_ptBR);
			}
			if (L_jaJP != null && __isset.L_jaJP)
			{
				WriteStringMap(oprot, field, "L_jaJP", 107, L_jaJP);
			}
			if (L_esES != null && __isset.L_esES)
			{
				WriteStringMap(oprot, field, "L_esES", 108, L_esES);
			}
			if (L_laNZ != null && __isset.L_laNZ)
			{
				WriteStringMap(oprot, field, "L_laNZ", 109, L_laNZ);
			}
			if (L_zhCN != null && __isset.L_zhCN)
			{
				WriteStringMap(oprot, field, "L_zhCN", 110, L_zhCN);
			}
			if (L_enUS != null && __isset.L_enUS)
			{
				WriteStringMap(oprot, field, "L_enUS", 111, L_enUS);
			}
			if (L_frFR != null && __isset.L_frFR)
			{
				WriteStringMap(oprot, field, "L_frFR", 112, L_frFR);
			}
			if (L_deDE != null && __isset.L_deDE)
			{
				WriteStringMap(oprot, field, "L_deDE", 113, L_deDE);
			}
			if (L_itIT != null && __isset.L_itIT)
			{
				WriteStringMap(oprot, field, "L_itIT", 114, L_itIT);
			}
			// Required fields resume after the optional tables; ids keep rising, as they do
			// through the whole method.
			field.Name = "characterXpItems";
			field.Type = TType.Map;
			field.ID = 120;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, CharacterXpItems.Count));
			foreach (string _iter in CharacterXpItems.Keys)
			{
				oprot.WriteString(_iter);
				CharacterXpItems[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "dailyLoginBonuses";
			field.Type = TType.Map;
			field.ID = 125;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, DailyLoginBonuses.Count));
			foreach (string _iter in DailyLoginBonuses.Keys)
			{
				oprot.WriteString(_iter);
				DailyLoginBonuses[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			if (this.SuitAdvertisingStats != null && __isset.suitAdvertisingStats)
			{
				field.Name = "suitAdvertisingStats";
				field.Type = TType.Map;
				field.ID = 126;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.SuitAdvertisingStats.Count));
				foreach (string _iter in this.SuitAdvertisingStats.Keys)
				{
					oprot.WriteString(_iter);
					this.SuitAdvertisingStats[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (SideMissions != null && __isset.sideMissions)
			{
				field.Name = "sideMissions";
				field.Type = TType.Map;
				field.ID = 130;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, SideMissions.Count));
				foreach (string _iter in SideMissions.Keys)
				{
					oprot.WriteString(_iter);
					SideMissions[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			field.Name = "cutscenes";
			field.Type = TType.Map;
			field.ID = 150;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, Cutscenes.Count));
			foreach (string _iter in Cutscenes.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, Cutscenes[_iter].Count));
				foreach (CutsceneNode _elem in Cutscenes[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "skinMigration";
			field.Type = TType.Map;
			field.ID = 160;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, SkinMigration.Count));
			foreach (string _iter in SkinMigration.Keys)
			{
				oprot.WriteString(_iter);
				SkinMigration[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			field.Name = "skillMigration";
			field.Type = TType.Map;
			field.ID = 161;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, SkillMigration.Count));
			foreach (string _iter in SkillMigration.Keys)
			{
				oprot.WriteString(_iter);
				SkillMigration[_iter].Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// Both string-list maps go through WriteStringListMap with the reused field object.
			if (SkinToSkillsMap != null && __isset.skinToSkillsMap)
			{
				WriteStringListMap(oprot, field, "skinToSkillsMap", 170, SkinToSkillsMap);
			}
			if (SkillToSkinsMap != null && __isset.skillToSkinsMap)
			{
				WriteStringListMap(oprot, field, "skillToSkinsMap", 171, SkillToSkinsMap);
			}
			if (SkillMultipliers != null && __isset.skillMultipliers)
			{
				field.Name = "skillMultipliers";
				field.Type = TType.Map;
				field.ID = 172;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.String, TType.List, SkillMultipliers.Count));
				foreach (string _iter in SkillMultipliers.Keys)
				{
					oprot.WriteString(_iter);
					oprot.WriteListBegin(new TList(TType.Struct, SkillMultipliers[_iter].Count));
					foreach (SkillMultiplier _elem in SkillMultipliers[_iter])
					{
						_elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			if (this.SkillLeveling != null && __isset.skillLeveling)
			{
				field.Name = "skillLeveling";
				field.Type = TType.Map;
				field.ID = 180;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.SkillLeveling.Count));
				foreach (int _iter in this.SkillLeveling.Keys)
				{
					oprot.WriteI32(_iter);
					this.SkillLeveling[_iter].Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			// Last field before the stop marker; every required field before it must be non-null
			// for Write to get this far.
			field.Name = "prestigeBonuses";
			field.Type = TType.Map;
			field.ID = 190;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, PrestigeBonuses.Count));
			foreach (string _iter in PrestigeBonuses.Keys)
			{
				oprot.WriteString(_iter);
				oprot.WriteListBegin(new TList(TType.Struct, PrestigeBonuses[_iter].Count));
				foreach (PrestigeBonus _elem in PrestigeBonuses[_iter])
				{
					_elem.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
			// Emits the Stop marker that ends Read's field loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a one-line summary naming every property. StringBuilder.Append(object) calls each
		/// collection's ToString, which for the generic Dictionary and List types gives the type
		/// name rather than the contents. A null property appends nothing.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("Model(");
			sb.Append("Version: ");
			sb.Append(Version);
			sb.Append(",Seasons: ");
			sb.Append(Seasons);
			sb.Append(",Tiers: ");
			sb.Append(Tiers);
			sb.Append(",Characters: ");
			sb.Append(Characters);
			sb.Append(",Skins: ");
			sb.Append(Skins);
			sb.Append(",Planets: ");
			sb.Append(Planets);
			sb.Append(",Missions: ");
			sb.Append(Missions);
			sb.Append(",MissionWaves: ");
			sb.Append(MissionWaves);
			sb.Append(",MissionTriggers: ");
			sb.Append(MissionTriggers);
			sb.Append(",Skills: ");
			sb.Append(this.Skills);
			sb.Append(",Currencies: ");
			sb.Append(Currencies);
			sb.Append(",BattleEnergyBoosts: ");
			sb.Append(BattleEnergyBoosts);
			sb.Append(",StringSettings: ");
			sb.Append(StringSettings);
			sb.Append(",NumericalSettings: ");
			sb.Append(NumericalSettings);
			sb.Append(",Levels: ");
			sb.Append(Levels);
			sb.Append(",LevelBuckets: ");
			sb.Append(LevelBuckets);
			sb.Append(",Rarity: ");
			sb.Append(this.Rarity);
			sb.Append(",Formations: ");
			sb.Append(Formations);
			sb.Append(",MissionRewardBrackets: ");
			sb.Append(MissionRewardBrackets);
			sb.Append(",MatchmakingSettings: ");
			sb.Append(MatchmakingSettings);
			sb.Append(",StarRatings: ");
			sb.Append(StarRatings);
			sb.Append(",CharacterDefaults: ");
			sb.Append(CharacterDefaults);
			sb.Append(",ArraySettings: ");
			sb.Append(ArraySettings);
			sb.Append(",MissionSpawnPoints: ");
			sb.Append(MissionSpawnPoints);
			sb.Append(",BlurbImages: ");
			sb.Append(BlurbImages);
			sb.Append(",Destructibles: ");
			sb.Append(Destructibles);
			sb.Append(",EventRewards: ");
			sb.Append(EventRewards);
			sb.Append(",EventLeaderboardRewards: ");
			sb.Append(EventLeaderboardRewards);
			sb.Append(",Maps: ");
			sb.Append(Maps);
			sb.Append(",AffinityRelationships: ");
			sb.Append(AffinityRelationships);
			sb.Append(",StatusEffectVfx: ");
			sb.Append(this.StatusEffectVfx);
			sb.Append(",MessageTransportRules: ");
			sb.Append(MessageTransportRules);
			sb.Append(",Gacha: ");
			sb.Append(this.Gacha);
			sb.Append(",GachaOffers: ");
			sb.Append(GachaOffers);
			sb.Append(",GachaOffersOtherText: ");
			sb.Append(this.GachaOffersOtherText);
			sb.Append(",GachaWeights: ");
			sb.Append(GachaWeights);
			sb.Append(",GachaBuckets: ");
			sb.Append(GachaBuckets);
			sb.Append(",GachaSkinsAndSkills: ");
			sb.Append(GachaSkinsAndSkills);
			sb.Append(",PromotionRewards: ");
			sb.Append(PromotionRewards);
			sb.Append(",DemotionRewards: ");
			sb.Append(DemotionRewards);
			sb.Append(",StoreItems: ");
			sb.Append(StoreItems);
			sb.Append(",CurrencyItems: ");
			sb.Append(CurrencyItems);
			sb.Append(",MissionVolumes: ");
			sb.Append(MissionVolumes);
			sb.Append(",LocalNotifications: ");
			sb.Append(LocalNotifications);
			sb.Append(",Interactives: ");
			sb.Append(Interactives);
			sb.Append(",GachaGuarantee: ");
			sb.Append(this.GachaGuarantee);
			sb.Append(",MissionUnlocks: ");
			sb.Append(MissionUnlocks);
			sb.Append(",MissionUnlockRewards: ");
			sb.Append(MissionUnlockRewards);
			sb.Append(",Achievements: ");
			sb.Append(Achievements);
			sb.Append(",Bots: ");
			sb.Append(Bots);
			sb.Append(",LootGroups: ");
			sb.Append(LootGroups);
			sb.Append(",FriendInviterRewards: ");
			sb.Append(FriendInviterRewards);
			sb.Append(",FriendInviteeRewards: ");
			sb.Append(FriendInviteeRewards);
			sb.Append(",Inventory: ");
			sb.Append(this.Inventory);
			sb.Append(",GachaPopups: ");
			sb.Append(GachaPopups);
			sb.Append(",StoryArcs: ");
			sb.Append(StoryArcs);
			sb.Append(",StoryIssues: ");
			sb.Append(StoryIssues);
			sb.Append(",StoryMissions: ");
			sb.Append(StoryMissions);
			sb.Append(",StoryMissionWaves: ");
			sb.Append(StoryMissionWaves);
			sb.Append(",StoryMissionTriggers: ");
			sb.Append(StoryMissionTriggers);
			sb.Append(",StoryLevels: ");
			sb.Append(StoryLevels);
			sb.Append(",StoryRewards: ");
			sb.Append(StoryRewards);
			sb.Append(",L_en: ");
			sb.Append(L_en);
			sb.Append(",L_koKR: ");
			sb.Append(L_koKR);
			sb.Append(",L_ptBR: ");
			sb.Append(L_ptBR);
			sb.Append(",L_jaJP: ");
			sb.Append(L_jaJP);
			sb.Append(",L_esES: ");
			sb.Append(L_esES);
			sb.Append(",L_laNZ: ");
			sb.Append(L_laNZ);
			sb.Append(",L_zhCN: ");
			sb.Append(L_zhCN);
			sb.Append(",L_enUS: ");
			sb.Append(L_enUS);
			sb.Append(",L_frFR: ");
			sb.Append(L_frFR);
			sb.Append(",L_deDE: ");
			sb.Append(L_deDE);
			sb.Append(",L_itIT: ");
			sb.Append(L_itIT);
			sb.Append(",CharacterXpItems: ");
			sb.Append(CharacterXpItems);
			sb.Append(",DailyLoginBonuses: ");
			sb.Append(DailyLoginBonuses);
			sb.Append(",SuitAdvertisingStats: ");
			sb.Append(this.SuitAdvertisingStats);
			sb.Append(",SideMissions: ");
			sb.Append(SideMissions);
			sb.Append(",Cutscenes: ");
			sb.Append(Cutscenes);
			sb.Append(",SkinMigration: ");
			sb.Append(SkinMigration);
			sb.Append(",SkillMigration: ");
			sb.Append(SkillMigration);
			sb.Append(",SkinToSkillsMap: ");
			sb.Append(SkinToSkillsMap);
			sb.Append(",SkillToSkinsMap: ");
			sb.Append(SkillToSkinsMap);
			sb.Append(",SkillMultipliers: ");
			sb.Append(SkillMultipliers);
			sb.Append(",SkillLeveling: ");
			sb.Append(this.SkillLeveling);
			sb.Append(",PrestigeBonuses: ");
			sb.Append(PrestigeBonuses);
			sb.Append(")");
			return sb.ToString();
		}

		/// <summary>
		/// One public flag per optional field, set by the matching property setter and read by
		/// Write. Every flag starts false in a new Model because the struct field is
		/// zero-initialised.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool arraySettings;
			public bool blurbImages;
			public bool eventRewards;
			public bool storeItems;
			public bool currencyItems;
			public bool localNotifications;
			public bool missionUnlockRewards;
			public bool achievements;
			public bool friendInviterRewards;
			public bool friendInviteeRewards;
			public bool inventory;
			public bool gachaPopups;
			public bool storyArcs;
			public bool storyIssues;
			public bool storyMissions;
			public bool storyMissionWaves;
			public bool storyMissionTriggers;
			public bool storyLevels;
			public bool storyRewards;
			/// <summary>
			/// Flags for the eleven string tables, each checked in Write before its WriteStringMap
			/// call.
			/// </summary>
			public bool L_en;
			public bool L_koKR;
			public bool L_ptBR;
			public bool L_jaJP;
			public bool L_esES;
			public bool L_laNZ;
			public bool L_zhCN;
			public bool L_enUS;
			public bool L_frFR;
			public bool L_deDE;
			public bool L_itIT;
			public bool suitAdvertisingStats;
			public bool sideMissions;
			public bool skinToSkillsMap;
			public bool skillToSkinsMap;
			public bool skillMultipliers;
			public bool skillLeveling;
		}
	}
}
