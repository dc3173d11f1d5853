// Part of the game server's stand-in: what it serves. The data model, built in code (a few heroes, skins,
// skills and their levels, a hero's next character, the heroes' prestige caps, a season, a mission and a
// story mission with their map, waves and enemies, currencies and levels, with every required field
// present), the strings file beside it, and the profile of a new player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TaltaDor.Common;
using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Profile;
using Thrift.Protocol;
using Thrift.Transport;

public static class GameData
{
    static readonly string[] heroes = { "knight", "ogre" };

    // A model with every required field present and empty, as the required-field constructor takes them.
    public static Model EmptyModel()
    {
        ConstructorInfo ctor = typeof(Model).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
        return (Model)ctor.Invoke(ctor.GetParameters().Select(p => Activator.CreateInstance(p.ParameterType)).ToArray());
    }

    public static Model Model()
    {
        Model model = EmptyModel();
        model.Version = 1;
        // The season runs from a day ago for thirty days, in the clock's milliseconds.
        long now = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        model.Seasons["season_1"] = new Season { SeasonId = "season_1", PlanetIds = new List<string> { "mars" }, StartTime = now - 86400000L, EndTime = now + 30 * 86400000L };
        foreach (string hero in heroes.Concat(new[] { "grunt", "warlord" }))
        {
            string skill = hero + "_attack";
            model.Characters[hero + "_01"] = new Character(hero + "_01", CharacterClass.Bruiser, 1.5, 1, 0, 10, 100, new List<string> { skill }, "roll", 5, 0.25);
            model.Skins[hero + "_01_r1"] = new CharacterSkin(hero + "_01_r1", hero + "_01", new List<string>(), hero, Rarity.R1, 0, 0, new List<string> { skill }) { ModelAsset = "Heroes/" + hero + "/" + hero, VfxGeneric = new List<string> { hero + "_swap_in" } };
            model.Skills[skill] = new Skill { DefaultCharacterId = hero + "_01", IconAsset = skill, Vfx = skill + "_fx", TargetVfx = skill + "_target_fx", RangeMin = 0.5, RangeMax = 3, AngleWideRadius = 0.5, AngleTallRadius = 0.3 };
        }
        model.Characters["grunt_01"].CharacterType = CharacterType.Enemy;
        model.Characters["warlord_01"].CharacterType = CharacterType.BossEnemy;
        model.Skins["grunt_01_r1"].LootGroupId = "grunt_loot";
        // The knight's next character, which it turns into when it transcends, and the items that pay for it.
        model.Characters["knight_01_r2"] = new Character("knight_01_r2", CharacterClass.Bruiser, 1.5, 1, 0, 12, 120, new List<string> { "knight_attack" }, "roll", 5, 0.25);
        model.Skins["knight_01_r2"] = new CharacterSkin("knight_01_r2", "knight_01_r2", new List<string>(), "knight", Rarity.R2, 0, 0, new List<string> { "knight_attack" }) { ModelAsset = "Heroes/knight/knight", VfxGeneric = new List<string> { "knight_swap_in" } };
        // The heroes' prestige caps: Silver at R1, Gold at R2.
        model.SuitAdvertisingStats = heroes.ToDictionary(hero => hero + "_01", hero => new SuitAdvertisingStats { MaxDuplicateSkins = (int)Prestige.Silver });
        model.SuitAdvertisingStats["knight_01_r2"] = new SuitAdvertisingStats { MaxDuplicateSkins = (int)Prestige.Gold };
        model.Currencies["prestigeBruiser"] = new Currency("prestigeBruiser", 0, 0, 0);
        model.Currencies["transcendBruiser"] = new Currency("transcendBruiser", 0, 0, 0);
        // A skill's levels: up to 5 at R1, up to 10 at R2.
        model.SkillLeveling = new Dictionary<int, SkillLeveling>();
        for (int level = 1; level <= 10; level++)
            model.SkillLeveling[level] = new SkillLeveling { Level = level, Rarity = level <= 5 ? Rarity.R1 : Rarity.R2 };
        model.Skills["roll"] = new Skill { Vfx = "roll_fx" };
        model.Interactives["medkit"] = new Interactive("medkit", 0, 1, InteractorType.Player, 1, 1, 1, 0, "Props/medkit");
        model.LootGroups["grunt_loot"] = new List<Loot> { new Loot { InteractiveId = "medkit" } };
        model.Destructibles["crate"] = new Destructible("crate", 0, 1, 20, 1, "Props/crate", 0);
        model.Planets["mars"] = new Planet("mars", "Mars", "Planets/mars");
        model.Missions["mars_1"] = new Mission("mars_1", "mars", "mission_mars_1_name", "mars_1_waves", "mars_1_spawns", "mars_map", "Missions/mars_1", "mission_mars_1", 3);
        model.Missions["attilanB_test"] = new Mission("attilanB_test", "mars", "mission_mars_1_name", "mars_1_waves", "mars_1_spawns", "mars_map", "Missions/attilanB_test", "mission_mars_1", 0) { PreviewIds = new List<string> { "preview_1", "preview_2" } };
        model.StoryMissions = new Dictionary<string, StoryMission> { { "story_1", new StoryMission { StoryMissionId = "story_1", Name = "mission_story_1_name", WaveGroupId = "story_1_waves", SpawnGroupId = "story_1_spawns", MapId = "mars_map" } } };
        model.Maps["mars_map"] = new MissionMap { MapAsset = "mars_arena" };
        // Each mission's waves: grunts, then the warlord.
        foreach (string mission in new[] { "mars_1", "story_1" })
        {
            var waves = new List<MissionWave> {
                new MissionWave(mission + "_waves", mission + "_wave_1", new List<string> { "grunt_01_r1" }, 2, 2, 1, "spawns", SpawnType.SpawnPoint, WaveType.EnemyWave),
                new MissionWave(mission + "_waves", mission + "_wave_2", new List<string> { "warlord_01_r1" }, 1, 1, 1, "spawns", SpawnType.SpawnPoint, WaveType.EnemyWave) };
            if (mission == "story_1")
                model.StoryMissionWaves = new Dictionary<string, List<MissionWave>> { { mission + "_waves", waves } };
            else
                model.MissionWaves[mission + "_waves"] = waves;
        }
        model.Currencies["gold"] = new Currency("gold", 500, 0, 0);
        for (int level = 1; level <= 3; level++)
            model.Levels[level] = new LevelEntry { Level = level, XpMax = level * 100 };
        Gachas(model, now);
        return model;
    }

    public static byte[] ModelFile(Model model)
    {
        var stream = new MemoryStream();
        model.Write(new TBinaryProtocol(new TStreamTransport(stream, stream)));
        return stream.ToArray();
    }

    public static byte[] StringsFile()
    {
        var strings = new StringBuilder("hero_class_Bruiser\tBruiser\ncurrency_gold_name\tGold\nmission_mars_1_name\tFirst landing\nwave_announce_story_1_wave_1_message\tHere they come!\nwave_announce_story_1_wave_2_message\tThe warlord!\n");
        strings.Append(GachaStrings);
        foreach (string hero in heroes)
            strings.AppendFormat("hero_{0}_name\t{1}\n", hero, char.ToUpper(hero[0]) + hero.Substring(1));
        return Encoding.UTF8.GetBytes(strings.ToString());
    }

    // The step-up gacha: three offers in a loop, the first featuring the ogre's suit and its skill, the
    // second three skills, the third the knight's next suit, paid in tickets; it ends in two days.
    static void Gachas(Model model, long now)
    {
        model.Currencies[DataModelConstants.LowGradeGachaTicket] = new Currency(DataModelConstants.LowGradeGachaTicket, 0, 0, 0);
        model.Gacha["stepup"] = new Gacha { EndAt = now + 2 * 86400000L };
        for (int step = 1; step <= 3; step++)
            model.GachaOffers["stepup_" + step] = new GachaOffer { GachaOfferId = "stepup_" + step, GachaId = "stepup", NextOfferId = "stepup_" + (step % 3 + 1), StartItem = step == 1 ? FirstGachaOffer.TRUE : FirstGachaOffer.FALSE };
        model.GachaGuarantee["stepup_1"] = new GachaGuarantee { RewardType = new List<RewardType> { RewardType.Currency, RewardType.XpCharacterItem }, RewardValue = new List<int> { 50, 2 } };
    }

    // The offers the store shows, by offer id, as the server sends them.
    public static Dictionary<string, PremiumGachaOffer> Offers()
    {
        var featured = new[] { new List<string> { "ogre_01_r1", "ogre_attack" }, new List<string> { "ogre_attack", "knight_attack", "warlord_attack" }, new List<string> { "knight_01_r2" } };
        var prices = new[] { new OfferCurrencyOption { CurrencyId = "gold", Cost = 100, Sale = "-50%" }, new OfferCurrencyOption { CurrencyId = "gold", Cost = 200 }, new OfferCurrencyOption { CurrencyId = DataModelConstants.LowGradeGachaTicket, Cost = 1 } };
        var offers = new Dictionary<string, PremiumGachaOffer>();
        for (int step = 1; step <= 3; step++)
            offers["stepup_" + step] = new PremiumGachaOffer { OfferId = "stepup_" + step, NextOfferId = "stepup_" + (step % 3 + 1), IsActive = true, CcyOption = prices[step - 1], Basics = new GeneralOfferDisplay { GachaId = "stepup", PrefabAsset = "Gacha/stepup", Title = "gacha_stepup_title", Description = "gacha_stepup_desc", SkinsAndSkills = featured[step - 1] } };
        return offers;
    }

    const string GachaStrings = "hero_ogre_01_name\tOgre\ngacha_stepup_title\tStep-up summon\ngacha_stepup_step_left_label\t{0} steps left\ngacha_stepup_last_step_label\tLast step\n" +
        "gacha_not_enough_gold_title\tNot enough {0}\ngacha_not_enough_gold_message\tYou need more {0} for this spin.\ngacha_not_enough_gold_add_label\tGet more\ndefault_cancel_label\tCancel\n";

    // A new player has the first hero in the squad, and the currency's starting amount.
    public static Profile NewPlayer(long playerId)
    {
        string hero = heroes[0] + "_01";
        var state = new CharacterState
        {
            CharacterId = hero,
            Skills = new List<SkillState> { new SkillState(heroes[0] + "_attack", 1, 5) { Stats = new Dictionary<DisplayedSkillStat, double> { { DisplayedSkillStat.Cooldown, 3 } } } },
            Stats = new Dictionary<DisplayedCharacterStat, double> { { DisplayedCharacterStat.Level, 1 }, { DisplayedCharacterStat.Attack, 10 }, { DisplayedCharacterStat.Stamina, 100 } }
        };
        return new Profile
        {
            PlayerId = playerId,
            GamerTag = "Player" + playerId,
            Characters = new Dictionary<string, CharacterState> { { hero, state } },
            Squad = new List<string> { hero },
            Skills = new Dictionary<string, SkillState> { { heroes[0] + "_attack", state.Skills[0] } },
            Currencies = new Dictionary<string, CurrencyValue> { { "gold", new CurrencyValue { CurrencyId = "gold", Amount = 500 } } }
        };
    }
}
