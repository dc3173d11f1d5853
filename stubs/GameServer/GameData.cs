// Part of the game server's stand-in: what it serves. The data model, built in code (a few heroes, skins,
// skills, a mission, a currency and levels, with every required field present), the strings file beside it,
// and the profile of a new player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TaltaDor.Common;
using TaltaDor.DataModel;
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
        model.Seasons["season_1"] = new Season { SeasonId = "season_1" };
        foreach (string hero in heroes)
        {
            string skill = hero + "_attack";
            model.Characters[hero + "_01"] = new Character(hero + "_01", CharacterClass.Bruiser, 1.5, 1, 0, 10, 100, new List<string> { skill }, "roll", 5, 0.25);
            model.Skins[hero + "_01_r1"] = new CharacterSkin(hero + "_01_r1", hero + "_01", new List<string>(), hero, Rarity.R1, 0, 0, new List<string> { skill }) { ModelAsset = "Heroes/" + hero + "/" + hero };
            model.Skills[skill] = new Skill();
        }
        model.Skills["roll"] = new Skill();
        model.Planets["mars"] = new Planet("mars", "Mars", "Planets/mars");
        model.Missions["mars_1"] = new Mission("mars_1", "mars", "mission_mars_1_name", "mars_1_waves", "mars_1_spawns", "mars_map", "Missions/mars_1", "mission_mars_1", 3);
        model.Maps["mars_map"] = new MissionMap();
        model.Currencies["gold"] = new Currency("gold", 500, 0, 0);
        for (int level = 1; level <= 3; level++)
            model.Levels[level] = new LevelEntry { Level = level, XpMax = level * 100 };
        return model;
    }

    public static byte[] ModelFile()
    {
        var stream = new MemoryStream();
        Model().Write(new TBinaryProtocol(new TStreamTransport(stream, stream)));
        return stream.ToArray();
    }

    public static byte[] StringsFile()
    {
        var strings = new StringBuilder("hero_class_Bruiser\tBruiser\ncurrency_gold_name\tGold\nmission_mars_1_name\tFirst landing\n");
        foreach (string hero in heroes)
            strings.AppendFormat("hero_{0}_name\t{1}\n", hero, char.ToUpper(hero[0]) + hero.Substring(1));
        return Encoding.UTF8.GetBytes(strings.ToString());
    }

    // A new player has the first hero in the squad, and the currency's starting amount.
    public static Profile NewPlayer(long playerId)
    {
        string hero = heroes[0] + "_01";
        var state = new CharacterState
        {
            CharacterId = hero,
            Skills = new List<SkillState> { new SkillState(heroes[0] + "_attack", 1, 5) },
            Stats = new Dictionary<DisplayedCharacterStat, double> { { DisplayedCharacterStat.Level, 1 }, { DisplayedCharacterStat.Attack, 10 }, { DisplayedCharacterStat.Stamina, 100 } }
        };
        return new Profile
        {
            PlayerId = playerId,
            GamerTag = "Player" + playerId,
            Characters = new Dictionary<string, CharacterState> { { hero, state } },
            Squad = new List<string> { hero },
            Currencies = new Dictionary<string, CurrencyValue> { { "gold", new CurrencyValue { CurrencyId = "gold", Amount = 500 } } }
        };
    }
}
