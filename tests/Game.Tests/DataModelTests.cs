/*
 * Exercises the data model in four ways: Thrift binary round-trips of Model and MissionEnds
 * through an in-memory stream, lookups on a model built from GameData.EmptyModel, the level table
 * once Decorate has run, and the helpers that turn ids into translated names and asset paths.
 * Tests that read translations or the current model first install them on
 * TranslateManager.Instance and SessionManager.Instance, so that setup must come before the calls
 * it feeds. HelpTests drives the help button against a scene's help response and its fallback
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TaltaDor.DataModel;
using TaltaDor.Game;
using TaltaDor.Matchmaking;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

public class DataModelTests : EngineTest
{
    /// <summary>
    /// Writes the value with the binary protocol into one MemoryStream, then reads it back into a
    /// new T. T need not be the written type, which lets a test read one struct's bytes as another.
    /// The same stream serves as both input and output of the transport.
    /// </summary>
    static T RoundTrip<T>(TBase value) where T : TBase, new()
    {
        var stream = new MemoryStream();
        value.Write(new TBinaryProtocol(new TStreamTransport(stream, stream)));
        // Rewinding is required. Without it, Read would start at the end of the bytes just
        // written.
        stream.Position = 0;
        var copy = new T();
        copy.Read(new TBinaryProtocol(new TStreamTransport(stream, stream)));
        return copy;
    }

    static Character Knight()
    {
        // Fixture character whose auto-attack skill list holds "slash" and whose last argument is
        // read back as KnockbackResistance 0.25.
        return new Character("knight_01", CharacterClass.Bruiser, 1.5, 1, (DamageAffinity)0, 10, 100, new List<string> { "slash" }, "roll", 5, 0.25);
    }

    static CharacterSkin KnightSkin()
    {
        // ModelAsset is the folder and file stem that the art-path assertions in
        // NamesIconsAndArtPaths build on.
        return new CharacterSkin("knight_01_r2", "knight_01", new List<string>(), "knight", Rarity.R2, 0, (EnemyTargetType)0, new List<string> { "slash" }) { ModelAsset = "Heroes/Knight/knight" };
    }

    [Fact]
    public void ModelSurvivesWriteThenRead()
    {
        Model model = GameData.EmptyModel();
        model.Version = 7;
        model.Characters["knight_01"] = Knight();
        model.Skins["knight_01_r2"] = KnightSkin();
        model.Levels[1] = new LevelEntry { Level = 1, XpMax = 100 };
        model.MissionUnlocks.Add(new MissionUnlock { SeasonId = "s1", MasteryLevel = 2, PlanetIds = new List<string> { "mars" }, BossPlanetId = "moon" });
        model.SuitAdvertisingStats = new Dictionary<string, SuitAdvertisingStats> { { "knight_01", new SuitAdvertisingStats { MaxDuplicateSkins = 3 } } };

        // Model and everything reachable from it must go through Write and then Read, so nested
        // maps, lists and structs are checked too.
        Model copy = RoundTrip<Model>(model);

        Assert.Equal(7, copy.Version);
        Assert.Equal(new List<string> { "slash" }, copy.Characters["knight_01"].AutoAttackSkills);
        Assert.Equal(0.25, copy.Characters["knight_01"].KnockbackResistance);
        Assert.Equal(Rarity.R2, copy.Skins["knight_01_r2"].Rarity);
        Assert.Equal("Heroes/Knight/knight", copy.Skins["knight_01_r2"].ModelAsset);
        Assert.Equal(100, copy.Levels[1].XpMax);
        Assert.Equal("mars", copy.MissionUnlocks[0].PlanetIds.Single());
        // Max prestige comes from the character's SuitAdvertisingStats: MaxDuplicateSkins 3 gives
        // Gold here, 4 gives Mighty and a missing entry gives Basic in
        // MissionUnlocksAndMaxPrestige.
        Assert.Equal(Prestige.Gold, copy.GetMaxPrestigeForCharacter("knight_01"));
        // StoryMissions was never assigned, so it must still be null after reading rather than an
        // empty dictionary.
        Assert.Null(copy.StoryMissions);
    }

    [Fact]
    public void ReadOfModelWithoutRequiredFieldsThrows()
    {
        // An empty Rewards is read as a Model, so fields that Model requires never arrive and Read
        // fails with INVALID_DATA.
        var ex = Assert.Throws<TProtocolException>(() => RoundTrip<Model>(new Rewards()));
        Assert.Equal(TProtocolException.INVALID_DATA, ex.Type);
    }

    [Fact]
    public void LevelsAfterDecorate()
    {
        Model model = GameData.EmptyModel();
        model.Levels[1] = new LevelEntry { Level = 1, XpMax = 100 };
        model.Levels[2] = new LevelEntry { Level = 2, XpMax = 250 };
        // Decorate has to run after Levels is filled for LevelForXp and LevelProgress to see the
        // table. Level 1 covers xp up to 100 and level 2 covers 101 to 250; past the last XpMax
        // the level is 0. Progress is measured within the level: 50 of 100 is 0.5, (175 - 100) /
        // (250 - 100) is 0.5, 250 is 1, and 251 is past the table, so 0.
        model.Decorate();

        Assert.Equal(1, model.LevelForXp(100));
        Assert.Equal(2, model.LevelForXp(101));
        Assert.Equal(2, model.LevelForXp(250));
        Assert.Equal(0, model.LevelForXp(251));
        Assert.Equal(0.5f, model.LevelProgress(50));
        Assert.Equal(0.5f, model.LevelProgress(175));
        Assert.Equal(1f, model.LevelProgress(250));
        Assert.Equal(0f, model.LevelProgress(251));
    }

    [Fact]
    public void AnUnsetCurrencyIdCanBeASetMember()
    {
        // The default value and a freshly constructed one must hash and compare alike, or the set
        // lookup would miss.
        var ids = new HashSet<TaltaDor.Profile.CurrencyId> { default(TaltaDor.Profile.CurrencyId) };
        Assert.True(ids.Contains(new TaltaDor.Profile.CurrencyId()));
    }

    [Fact]
    public void GetSkinFallsBackToFirstSkinStartingWithId()
    {
        Model model = GameData.EmptyModel();
        model.Skins["knight_01_r2"] = KnightSkin();
        model.Skins["knight"] = new CharacterSkin { SkinId = "knight" };

        // "knight_01" is not a key, so the first skin whose id starts with it, "knight_01_r2", is
        // returned. "knight" is an exact key and is found directly; "wizard" matches nothing, so
        // TryGetSkin returns false.
        Assert.Equal("knight_01_r2", model.GetSkin("knight_01").SkinId);
        Assert.Equal("knight", model.GetSkin("knight").SkinId);
        CharacterSkin none;
        Assert.False(model.TryGetSkin("wizard", out none));
    }

    [Fact]
    public void SettingsIgnoreCaseAndUnderscoresAndKeepTheDefault()
    {
        Model model = GameData.EmptyModel();
        // The stored key differs from the setting's name in case and underscores, yet it still
        // matches smallAssetSize_Droid. GetIntSetting truncates 5.7 to 5.
        model.NumericalSettings["SMALLASSETSIZE_DROID"] = 5.7;
        model.StringSettings["update_link_android"] = "market://game";
        model.ArraySettings = new Dictionary<string, StringArraySetting> { { "Default_Planets", new StringArraySetting { Value = new List<string> { "mars" } } } };

        Assert.Equal(5, model.GetIntSetting(Model.Setting.smallAssetSize_Droid));
        Assert.Equal("market://game", model.GetStringSetting(Model.Setting.updateLinkAndroid));
        Assert.Equal(new[] { "mars" }, model.GetStringArraySetting(Model.Setting.defaultPlanets));
        // warmupDelay is absent, so the given default 2.5 is returned and also written into
        // NumericalSettings.
        Assert.Equal(2.5f, model.GetFloatSetting(Model.Setting.warmupDelay, 2.5f));
        Assert.Equal(2.5, model.NumericalSettings["warmupDelay"]);
        // After the lookups the keys are rewritten to the setting names, so "SMALLASSETSIZE_DROID"
        // is now stored as "smallAssetSize_Droid".
        Assert.Equal(new[] { "smallAssetSize_Droid", "warmupDelay" }, model.NumericalSettings.Keys.OrderBy(k => k));
        // A missing array setting gives an empty sequence, not null.
        Assert.Empty(model.GetStringArraySetting(Model.Setting.sceneSearchPaths));
    }

    [Fact]
    public void MissionUnlocksAndMaxPrestige()
    {
        Model model = GameData.EmptyModel();
        model.MissionUnlocks.Add(new MissionUnlock { SeasonId = "s1", MasteryLevel = 1, PlanetIds = new List<string> { "mars" }, BossPlanetId = "moon" });
        model.MissionUnlocks.Add(new MissionUnlock { SeasonId = "s1", MasteryLevel = 1, PlanetIds = new List<string> { "venus" }, BossPlanetId = "sun" });
        model.SuitAdvertisingStats = new Dictionary<string, SuitAdvertisingStats> { { "knight_01", new SuitAdvertisingStats { MaxDuplicateSkins = 4 } } };

        // Lookup needs the season id and the exact mastery level, and the planet may be one of
        // PlanetIds or the BossPlanetId ("moon" at the next line). Any mismatch, or a null season,
        // gives null.
        Assert.Equal("sun", model.GetMissionUnlockFor(new Season { SeasonId = "s1" }, 1, "venus").BossPlanetId);
        Assert.Equal("moon", model.GetMissionUnlockFor("s1", 1, "moon").BossPlanetId);
        Assert.Null(model.GetMissionUnlockFor("s1", 1, "pluto"));
        Assert.Null(model.GetMissionUnlockFor("s1", 2, "mars"));
        Assert.Null(model.GetMissionUnlockFor((Season)null, 1, "mars"));
        Assert.Equal(Prestige.Mighty, model.GetMaxPrestigeForCharacter("knight_01"));
        Assert.Equal(Prestige.Basic, model.GetMaxPrestigeForCharacter("wizard_01"));
    }

    [Fact]
    public void MissionEndsSurvivesWriteThenRead()
    {
        // The constructor argument becomes Success. Stars is never set and must stay null through
        // the round-trip.
        var ends = new MissionEnds(true)
        {
            MissionRewards = new Dictionary<long, Rewards> { { 42L, new Rewards() } },
            DamageDone = new Dictionary<long, int> { { 42L, 900 } },
            SkillDamageDone = new Dictionary<long, Dictionary<string, int>> { { 42L, new Dictionary<string, int> { { "slash", 300 } } } },
        };

        MissionEnds copy = RoundTrip<MissionEnds>(ends);

        Assert.True(copy.Success);
        Assert.Equal(900, copy.DamageDone[42L]);
        Assert.Equal(300, copy.SkillDamageDone[42L]["slash"]);
        Assert.Single(copy.MissionRewards);
        Assert.Null(copy.Stars);
    }

    [Fact]
    public void NamesIconsAndArtPaths()
    {
        Model model = GameData.EmptyModel();
        model.Characters["knight_01"] = Knight();
        // The current model and the translation table are installed first, because names and the
        // prestige message read both of them.
        SessionManager.Instance.DataModel = model;
        // Replaces the private "strings" table, so only these translations exist for the rest of
        // the test.
        SetField(TranslateManager.Instance, "strings", new Dictionary<string, string>
        {
            { "heroknightname", "Knight" }, { "heroclassbruiser", "Bruiser" }, { "heroknight01name", "Sir Knight" }, { "currencygolddroidname", "Gold" },
            { "upgradecharacterprestigemessage", "Prestige {0}?" },
        });
        CharacterSkin skin = KnightSkin();
        skin.IconSprite = "knight_icon";
        Currency gold = new Currency("gold", 0, 0, 0);
        Currency stone = new Currency("prestigeBruiser", 0, 0, 0);

        // A fresh Knight() is used each time, so the names come from the id, the class and the
        // translations, not from any cached state.
        Assert.Equal("Knight", Knight().name);
        Assert.Equal("Bruiser", Knight().ClassName);
        Assert.Equal("prestigeBruiser", Knight().PrestigeItemIcon.spriteName);
        Assert.Equal("Prestige Knight?", UpgradeCharacterPopupSettings.PrestigeMessageFormat("knight_01"));
        Assert.StartsWith("This boosts Knight's", UpgradeCharacterPopupSettings.TranscendMessageFormat("knight_01"));
        // An id missing from the installed model gives an empty message instead of a format.
        Assert.Equal("", UpgradeCharacterPopupSettings.PrestigeMessageFormat("wizard_01"));
        Assert.Equal("Sir Knight", skin.name);
        Assert.Same(model.Characters["knight_01"], skin.Character);
        // Art paths are built under "Assets/Asset Bundles/" from the skin's ModelAsset
        // "Heroes/Knight/knight". The icon sprite comes from IconSprite, and the preview and
        // reward sprites come from the character and skin ids.
        Assert.Equal("Assets/Asset Bundles/Heroes/Knight/Knight icon Atlas.prefab", skin.Icon.assetName.path);
        Assert.Equal("knight_icon", skin.Icon.spriteName);
        Assert.Equal("knight_01_preview", skin.Preview.spriteName);
        Assert.Equal("knight_01_r2_reward", skin.RewardImage.spriteName);
        Assert.Equal("Assets/Asset Bundles/Heroes/Knight/knight_in_game_model.prefab", skin.GameModelPath);
        Assert.Equal("Assets/Asset Bundles/Heroes/Knight/Portrait/Portrait poses Atlas.prefab", skin.LargePoseSprite.assetName.path);
        Assert.Equal("Gold", gold.name);
        Assert.Equal("currency_gold", gold.Icon.spriteName);
        Assert.Equal("currency_gold_droid_big", gold.BigIcon.spriteName);
        // No translation exists for this currency, so its name is the untranslated key shown here.
        Assert.Equal("currency_prestigeBruiser_name", stone.name);
        Assert.Equal("prestigeBruiser", stone.Icon.spriteName);
        Assert.Equal("Assets/Asset Bundles/UpgradeItems/UpgradeItemAtlas.prefab", stone.Icon.assetName.path);
    }

    [Fact]
    public void GetDefinitionFindsStoryMissions()
    {
        Model model = GameData.EmptyModel();
        model.Missions["m1"] = new Mission("m1", "mars", "Mars", "w1", "s1", "map1", "", "", 2);
        model.StoryMissions = new Dictionary<string, StoryMission>
        {
            { "story1", new StoryMission { StoryMissionId = "story1", Name = "Intro", MapId = "map2", Mode = (MissionMode)1, PreferCharacterClass = (CharacterClass)2 } },
        };
        Mission mission;
        // Checked before the model is installed: a regular mission is not found as a story
        // mission.
        Assert.False(Mission.getDefinition("m1", GameSessionType.StoryMode, out mission));
        SessionManager.Instance.DataModel = model;

        // Story missions are found only for StoryMode. They come back as a Mission with PlanetId
        // "none" and the story entry's map and preferred class.
        Assert.True(Mission.getDefinition("story1", GameSessionType.StoryMode, out mission));
        Assert.Equal("none", mission.PlanetId);
        Assert.Equal("map2", mission.MapId);
        Assert.Equal((CharacterClass)2, mission.PreferCharacterClass);
        Assert.True(Mission.getDefinition("m1", GameSessionType.EventMultiplayer, out mission));
        Assert.Equal(2, mission.MaximumBots);
        // The reverse also holds: a story mission id is not found for a multiplayer session type.
        Assert.False(Mission.getDefinition("story1", GameSessionType.EventMultiplayer, out mission));
    }

    [Fact]
    public void SpriteProxySwapsTheAtlasAfterItsCrossFade()
    {
        const string path = "Assets/Asset Bundles/Heroes/Knight/Knight icon Atlas.prefab";
        // The requested name "knight_icon.png" differs from the atlas entry "Knight_Icon" in case
        // and extension, and is expected to resolve to it.
        AssetBundleManager.Instance.LoadAsset<UIAtlas>(path).spriteList.Add(new UISpriteData { name = "Knight_Icon" });
        UISpriteProxy proxy = new GameObject("avatar").AddComponent<UISpriteProxy>();
        UISprite sprite = proxy.GetComponent<UISprite>();
        proxy.allowAsync = BaseProxy.AllowAsync.Always;

        proxy.ChangeAsset(new UISpriteProxy.SpriteId { assetName = path, spriteName = "knight_icon.png" });
        // After 0.1 s the old sprite is fading out and no atlas has been assigned yet; the swap
        // comes only once the fade-out ends.
        EngineLoop.Run(5, 0.02f);
        Assert.Null(sprite.atlas);
        Assert.True(sprite.alpha < 1f);

        // By 0.2 s the atlas has been swapped in. After 0.4 s in total the fade back in is
        // complete and the proxy reports ready.
        EngineLoop.Run(5, 0.02f);
        Assert.Equal(path, sprite.atlas.name);
        Assert.Equal("Knight_Icon", sprite.spriteName);
        EngineLoop.Run(10, 0.02f);
        Assert.Equal(1f, sprite.alpha);
        Assert.True(proxy.isReady);
    }
}

public class HelpTests : EngineTest
{
    [Fact]
    public void HelpButtonShowsTheSceneHelpTextOrItsDefault()
    {
        // Only "helpheroes" is translated, so "help_heroes" must find it and "help_missing" must
        // fall back to the built-in text.
        SetField(TranslateManager.Instance, "strings", new Dictionary<string, string> { { "helpheroes", "Pick a hero." } });
        UILabel content = new GameObject("help text").AddComponent<UILabel>();
        SceneHelpButton button = new GameObject("help").AddComponent<SceneHelpButton>();
        button.content = content;
        SimpleHelpResponse screen = new GameObject("screen").AddComponent<SimpleHelpResponse>();
        // After one frame the help content is hidden until the button is clicked.
        EngineLoop.Step(0.1f);
        Assert.False(content.gameObject.activeSelf);

        screen.localizationKey = "help_heroes";
        // OnClick reads the localization key of the scene's SimpleHelpResponse at click time, so
        // changing the key between clicks changes the text shown.
        button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        Assert.Equal("Pick a hero.", content.text);
        Assert.True(content.gameObject.activeSelf);

        screen.localizationKey = "help_missing";
        button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        Assert.Equal("No help is available at this time.", content.text);
    }
}
