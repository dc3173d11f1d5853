/*
 * Tests for the hero and skill screens and managers, run against the server object that ServerTest
 * provides. Each test shapes the player's server-side profile, boots the client, and then drives
 * the real components. The UI is assembled by hand: helpers add components under an inactive root
 * and fill private fields by name with Add, SetField and Child, and only then is the root
 * activated. Popup scenes are registered as builders in Application.levels before Boot, so
 * PopupManager and OpenPopup can load them by name. Server answers are awaited with
 * EngineLoop.RunUntil under a timeout, and a single Step lets a grid lay out or a popup load
 * before it is read. Tests that change PlayerPrefs or static events put them back in finally
 * blocks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TaltaDor.Common;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;
using Xunit;

// Heroes and skills: the skill and skin repositories, the skill and suit lists, prestige and transcend with
// their popups, badges and side-mission time, against the game server's stand-in on loopback.
public class HeroTests : ServerTest
{
    /// <summary>
    /// The server's copy of the player. Tests edit it before Boot to shape what the client loads,
    /// and read it afterwards to see the server's side of an exchange, as the refused prestige
    /// does.
    /// </summary>
    Profile Player { get { return server.profiles[AppConfig.playerId]; } }

    // Levels are built under an inactive root, which is then activated, so each Awake finds its fields set.
    static Transform Root(string name)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        return root.transform;
    }

    /// <summary>
    /// A UISprite with a UISpriteProxy on the same object. Assertions later reach the sprite
    /// through GetComponentInChildren&lt;UISprite&gt; to read its atlas and alpha.
    /// </summary>
    static UISpriteProxy Proxy(Transform parent, string name)
    {
        return Add<UISprite>(parent, name).gameObject.AddComponent<UISpriteProxy>();
    }

    /// <summary>
    /// Every listed suit is built from SuitTemplate, so the UISprite under its Background is the
    /// one that Atlas and the alpha checks find on each grid item.
    /// </summary>
    static ValidSuits Suits(Transform parent)
    {
        UIGrid grid = Add<UIGrid>(parent, "SuitGrid");
        Transform template = Child(parent, "SuitTemplate");
        Proxy(template, "Background");
        return Add<ValidSuits>(parent, "ValidSuits", "_grid", grid, "_template", template.gameObject);
    }

    /// <summary>
    /// Items are copies of SkillTemplate, a SkillInfoDisplay with an Icon proxy and a DetailsButton
    /// child. A test later picks an item's DetailsButton and hands it to OnSkillDetails.
    /// </summary>
    static ValidSkills Skills(Transform parent)
    {
        UIGrid grid = Add<UIGrid>(parent, "SkillGrid");
        SkillInfoDisplay template = Add<SkillInfoDisplay>(parent, "SkillTemplate");
        SetField(template, "_icon", Proxy(template.transform, "Icon"));
        Child(template.transform, "DetailsButton");
        return Add<ValidSkills>(parent, "ValidSkills", "_grid", grid, "_template", template.gameObject);
    }

    /// <summary>
    /// A hero card with name, level and prestige labels. Each upgrade popup needs two of these, one
    /// for the state before the upgrade and one for after.
    /// </summary>
    static CharacterInfoDisplay Hero(Transform parent, string name)
    {
        CharacterInfoDisplay display = Add<CharacterInfoDisplay>(parent, name);
        Transform card = display.transform;
        SetField(display, "_nameLabel", Add<UILabel>(card, "Name"));
        SetField(display, "_level", Add<LevelValueDisplay>(card, "Level", "_valueLabel", Add<UILabel>(card, "LevelLabel")));
        SetField(display, "_prestige", Add<PrestigeRatioDisplay>(card, "Prestige", "_ratioLabel", Add<UILabel>(card, "PrestigeLabel")));
        display.suitRarityIcons = Child(card, "Stars");
        // The stars go under suitRarityIcons, so that field has to be set before the loop runs.
        for (int i = 0; i < 3; i++)
            Add<StarAnimController>(display.suitRarityIcons, "Star" + i);
        return display;
    }

    /// <summary>
    /// Removes bracketed six-digit upper-case hex tags such as [FF0000], so a coloured
    /// "[00FF00]Prestige 1/3" compares as "Prestige 1/3".
    /// </summary>
    static string Plain(UILabel label) { return Regex.Replace(label.text, @"\[[0-9A-F]{6}\]", ""); }

    /// <summary>
    /// Returns null when no such object is loaded, which is how the tests see that a popup has
    /// closed.
    /// </summary>
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    // The skill details popup's scene: the skill's card with its suits, and the background.
    static void SkillDetailsScene()
    {
        // This must run before the popup is shown, because showing it loads "SkillDetails" through
        // this builder.
        Application.levels["SkillDetails"] = () =>
        {
            Transform root = Root("SkillDetails");
            SkillInfoDisplay info = Add<SkillInfoDisplay>(root, "SkillInfo", "_icon", Proxy(root, "Icon"), "_validSuits", Suits(root));
            SkillDetailsController popup = root.gameObject.AddComponent<SkillDetailsController>();
            SetField(popup, "_skillInfo", info);
            SetField(popup, "_backgroundSprite", Proxy(root, "Background"));
            popup.frameRoot = Child(root, "Frame");
            // Activated last, so SkillDetailsController wakes with _skillInfo, _backgroundSprite
            // and frameRoot already set.
            root.gameObject.SetActive(true);
        };
    }

    /// <summary>
    /// The grid's children in layout order, which is the order the assertions compare.
    /// </summary>
    static List<Transform> Items(UIGrid grid) { return grid.GetChildList(); }

    // An item's icon atlas, which is its hero's.
    static string Atlas(Transform item) { return item.GetComponentInChildren<UISprite>().atlas.name; }

    [Fact]
    public void SkillDetailsListTheSuitsTheServerNamesAndAskOnce()
    {
        SkillDetailsScene();
        Boot();
        SkillRepository skills = SessionManager.Instance.skillRepository;
        PopupManager.Show(new SkillDetailsController.Model(Player.Skills["knight_attack"], SessionManager.Instance.UserProfile));
        UIGrid grid = Find<UIGrid>();
        // The suits arrive asynchronously after the popup asks for the skill, so the test waits
        // until the grid holds at least one item.
        Assert.True(EngineLoop.RunUntil(() => Items(grid).Count > 0, 5f));

        SkillRepository.Entry entry = skills.Get("knight_attack");
        // The server names two suits for knight_attack, both rarities of the knight.
        Assert.Equal(new[] { "knight_01_r1", "knight_01_r2" }, entry.Suits);
        // Only one item is shown, with the Knight atlas, because two rarities of the same hero
        // collapse into one entry.
        Assert.Equal(new[] { "Assets/Asset Bundles/Heroes/Knight/Knight icon Atlas.prefab" }, Items(grid).Select(Atlas));

        // The server answers in turn: had the second Get asked again, that answer would come before the skin's.
        int changes = 0;
        // Changed fires when the entry receives an answer. A count of zero after the skin's reply
        // shows that no second request for knight_attack went out.
        entry.Changed += e => changes++;
        SkinRepository.Entry skin = SessionManager.Instance.skinRepository.Get("ogre_01_r1");
        Assert.True(EngineLoop.RunUntil(() => skin.Skills != null, 5f));
        Assert.Equal(0, changes);
    }

    [Fact]
    public void ASkinsSkillsAreCappedByItsRarity()
    {
        // On the server the knight's attack stands at level 8 of a maximum 10.
        Player.Skills["knight_attack"] = new SkillState("knight_attack", 8, 10);
        Boot();
        SkinRepository skins = SessionManager.Instance.skinRepository;
        string[] ids = { "knight_01_r1", "knight_01_r2", "ogre_01_r1" };
        // Get starts a request for each skin, and each entry's Skills stays null until its answer
        // arrives.
        SkinRepository.Entry[] entries = ids.Select(skins.Get).ToArray();
        Assert.True(EngineLoop.RunUntil(() => entries.All(e => e.Skills != null), 5f));

        // The same server state 8/10 reads as 5/5 on the R1 skin and unchanged on the R2 skin. The
        // ogre skin's only skill reads 1/5.
        Assert.Equal(new[] { "knight_attack 5/5", "knight_attack 8/10", "ogre_attack 1/5" },
            entries.Select(e => e.GetSkillStates(Model.Instance, SessionManager.Instance.UserProfile).Single())
                .Select(s => s.SkillId + " " + s.Level + "/" + s.MaxLevel));
    }

    [Fact]
    public void ValidSkillsListsTheSkinsSkillsFirstAndOpensTheirDetails()
    {
        SkillDetailsScene();
        Boot();
        Transform root = Root("Suit");
        ValidSkills list = Skills(root);
        root.gameObject.SetActive(true);
        Profile player = SessionManager.Instance.UserProfile;
        // The ids are converted to SkillState by cast and given in the order roll, ogre_attack,
        // knight_attack.
        list.Setup(player, Model.Instance.Skins["knight_01_r1"], new[] { "roll", "ogre_attack", "knight_attack" }.Select(id => (SkillState)id));
        SkillInfoDisplay[] items = Items(root.Find("SkillGrid").GetComponent<UIGrid>())
            .Select(item => item.GetComponent<SkillInfoDisplay>()).ToArray();

        // knight_attack belongs to knight_01_r1, so it moves to the front. The others keep the
        // order they were given in.
        Assert.Equal(new[] { "knight_attack", "roll", "ogre_attack" }, items.Select(i => i.skillState.SkillId));
        // The skin's own skill is drawn fully opaque and the others are dimmed to half alpha.
        Assert.Equal(new[] { 1f, 0.5f, 0.5f }, items.Select(i => i.GetComponentInChildren<UISprite>().alpha));

        // With RequireReceiver the test fails if ValidSkills has no OnSkillDetails handler. The
        // sender is the third item's button, so the popup should open for ogre_attack.
        list.gameObject.SendMessage("OnSkillDetails", items[2].transform.Find("DetailsButton").gameObject, SendMessageOptions.RequireReceiver);
        var shown = (SkillDetailsController.Model)Find<SkillDetailsController>().sceneModel;
        Assert.Equal("ogre_attack", shown.skillState.SkillId);
        Assert.False(shown.showRecruit);

        // Set up again, the new items take the first cells.
        list.Setup(player, null, new[] { "roll", "ogre_attack" }.Select(id => (SkillState)id));
        // One frame lets the grid reposition its children before their positions are read.
        EngineLoop.Step(0.1f);
        // Exactly two items remain, at 0 and 200, so the earlier third item is gone and the new
        // ones start from the first cell.
        Assert.Equal(new[] { 0f, 200f }, Items(root.Find("SkillGrid").GetComponent<UIGrid>()).Select(i => i.localPosition.x));
    }

    [Fact]
    public void ValidSuitsDropsRarityDuplicatesOrdersOwnerOwnedOtherAndGreysTheUnowned()
    {
        Model model = GameData.Model();
        // An elf skin that the player does not own, added to the served model.
        model.Skins["elf_01_r1"] = new CharacterSkin("elf_01_r1", "elf_01_r1", new List<string>(), "elf", Rarity.R1, 0, 0, new List<string>());
        SessionManager.Instance.DataModel = model;
        // The player owns knight_01 by hero id and ogre_01_r1 by skin id, and owns no elf.
        var player = new Profile { Characters = new Dictionary<string, CharacterState> { { "knight_01", new CharacterState() }, { "ogre_01_r1", new CharacterState() } } };
        Transform root = Root("Skill");
        ValidSuits suits = Suits(root);
        root.gameObject.SetActive(true);

        // Suits are given elf, ogre, knight r2, knight r1, which is the reverse of the order
        // expected back.
        suits.Setup(player, model.Skills["knight_attack"], new[] { "elf_01_r1", "ogre_01_r1", "knight_01_r2", "knight_01_r1" });

        List<Transform> items = Items(root.Find("SuitGrid").GetComponent<UIGrid>());
        // The regex takes the hero folder from the atlas path. For example ".../Heroes/Knight/..."
        // becomes "Knight". The two knight rarities give one item, placed first because
        // knight_attack is the knight's skill. The owned ogre comes next and the unowned elf comes
        // last.
        Assert.Equal(new[] { "Knight", "Ogre", "Elf" }, items.Select(i => Regex.Match(Atlas(i), @"Heroes/(\w+)/").Groups[1].Value));
        // Only the unowned elf is greyed to half alpha.
        Assert.Equal(new[] { 1f, 1f, 0.5f }, items.Select(i => i.GetComponentInChildren<UISprite>().alpha));

        // Set up again, the new items take the first cells.
        suits.Setup(player, null, new[] { "ogre_01_r1", "elf_01_r1" });
        EngineLoop.Step(0.1f);
        Assert.Equal(new[] { 0f, 200f }, Items(root.Find("SuitGrid").GetComponent<UIGrid>()).Select(i => i.localPosition.x));
    }

    [Fact]
    public void TheTechBadgeShowsOnlyForASkillOutsideTheHerosTree()
    {
        // This test needs only the data model. No Boot or server exchange is involved.
        SessionManager.Instance.DataModel = GameData.Model();
        CharacterState knight = GameData.NewPlayer(1).Characters["knight_01"];
        Transform root = Root("Skill");
        SharedSkillStateDisplay badge = Add<SharedSkillStateDisplay>(root, "Badge");
        SetField(badge, "_techBadgeIconProxy", Proxy(badge.transform, "Icon"));
        root.gameObject.SetActive(true);

        var shown = new List<bool>();
        foreach (string skill in new[] { "knight_attack", "ogre_attack", "no_such_skill" })
        {
            // Configure shows or hides the badge's own GameObject, so activeSelf records the
            // result for each skill.
            badge.Configure(knight, skill);
            shown.Add(badge.gameObject.activeSelf);
        }
        // The knight's own attack hides the badge, another hero's attack shows it, and an unknown
        // id hides it.
        Assert.Equal(new[] { false, true, false }, shown);
        // After the last Configure the icon uses the skill class atlas.
        Assert.Equal("Assets/Asset Bundles/Skills/Skill Class Atlas.prefab", badge.transform.Find("Icon").GetComponent<UISprite>().atlas.name);
    }

    // A knight at its max level, with what it takes to prestige, or, at its top prestige, to transcend.
    void Upgradable(bool transcend, int items)
    {
        CharacterState knight = Player.Characters["knight_01"];
        // The knight sits at level 3 with a cap of 3, so it can go no further without an upgrade.
        knight.Stats[DisplayedCharacterStat.Level] = 3;
        knight.MaxLevel = 3;
        knight.Rarity = Rarity.R1;
        knight.MaxPrestige = transcend ? Prestige.Basic : Prestige.Silver;
        // Prestige info is always set. With prestige it costs 2 items and raises the cap to 5.
        knight.PrestigeInfo = new PrestigeInfo { NewMaxLevel = 5, CostToPrestige = 2 };
        if (transcend)
        {
            // A transcend costs 1 item, raises the cap to 6, and turns the hero into knight_01_r2.
            knight.TranscendInfo = new TranscendInfo { NewMaxLevel = 6, CostToTranscend = 1 };
            knight.NextTranscendCharacterId = "knight_01_r2";
        }
        // The cost currency depends on the path, and the player gets `items` of it.
        string item = transcend ? "transcendBruiser" : "prestigeBruiser";
        Player.Currencies[item] = new CurrencyValue { CurrencyId = item, Amount = items };
    }

    // A transcend's caps come from the data model the server serves.
    [Theory]
    [InlineData(false, "prestigeBruiser", "2", " 1/2", "knight_01", "Bronze 5 1")]
    [InlineData(true, "transcendBruiser", "1", " 0/3", "knight_01_r2", "Basic 6 2")]
    public void AnUpgradeOpensTheAnimationThenTheSummaryThenRunsTheCompletion(bool transcend, string item, string cost, string prestigeShown, string hero, string prestigeMaxLevelAndItems)
    {
        // The player holds 3 items. Prestige costs 2 and leaves 1, and the hero ends at Bronze
        // with a cap of 5. Transcend costs 1 and leaves 2, and the hero becomes knight_01_r2 at
        // Basic with a cap of 6.
        Upgradable(transcend, 3);
        Application.levels["UpgradeCharacterPopupScene"] = () =>
        {
            Transform root = Root("UpgradeCharacter");
            UpgradeCharacterPopupController popup = root.gameObject.AddComponent<UpgradeCharacterPopupController>();
            popup.frameRoot = Child(root, "Frame");
            SetField(popup, "_currentCharacterInfo", Hero(popup.frameRoot, "Current"));
            SetField(popup, "_newCharacterInfo", Hero(popup.frameRoot, "New"));
            SetField(popup, "_costLabel", Add<UILabel>(popup.frameRoot, "Cost"));
            SetField(popup, "_itemsLeftLabel", Add<UILabel>(popup.frameRoot, "ItemsLeft"));
            SetField(popup, "_itemSprite", Proxy(popup.frameRoot, "Item"));
            ButtonController button = Add<ButtonController>(popup.frameRoot, "Upgrade");
            // The collider starts disabled, so the later check shows that the popup enabled the
            // button itself once the player could pay.
            button.gameObject.AddComponent<Collider>().enabled = false;
            SetField(popup, "_upgradeButton", button);
            root.gameObject.SetActive(true);
        };
        Application.levels["HeroUpgradeAnimationPopupScene"] = () =>
        {
            Transform root = Root("HeroUpgradeAnimation");
            HeroUpgradeAnimationPopupController popup = root.gameObject.AddComponent<HeroUpgradeAnimationPopupController>();
            popup.frameRoot = Child(root, "Frame");
            SetField(popup, "_modelDisplay", Hero(root, "Hero"));
            // The tween lasts 0.2 s and the popup ends after 0.5 s, short enough for the animation
            // and summary to finish inside the waits below.
            SetField(popup, "_starContainerPositionTween", Add<PositionTween>(root, "Stars", "_startPosition", Child(root, "From"), "_endPosition", Child(root, "To"), "_duration", 0.2f));
            SetField(popup, "_upgradeVfxList", new[] { Add<ParticleSystem>(root, "Upgrade") });
            SetField(popup, "_glitterVfx", Add<ParticleSystemEmitter>(root, "Glitter", "_bounds", Add<UIWidget>(root, "Bounds")));
            SetField(popup, "_endDelay", 0.5f);
            root.gameObject.SetActive(true);
        };
        Application.levels["HeroUpgradeSummaryPopupScene"] = () =>
        {
            Transform root = Root("HeroUpgradeSummary");
            HeroUpgradeSummaryPopupController popup = root.gameObject.AddComponent<HeroUpgradeSummaryPopupController>();
            popup.frameRoot = Child(root, "Frame");
            SetField(popup, "_oldStatsInfo", Hero(root, "Old"));
            SetField(popup, "_newStatsInfo", Hero(root, "New"));
            root.gameObject.SetActive(true);
        };
        Boot();

        // One frame loads the popup scene, and then the cost label and the items left are read.
        UpgradeCharacterPopupController.OpenPopup("knight_01");
        EngineLoop.Step(0.1f);
        UpgradeCharacterPopupController upgrade = Find<UpgradeCharacterPopupController>();
        Assert.Equal(new[] { cost, "3" }, new[] { upgrade.frameRoot.Find("Cost").GetComponent<UILabel>().text, upgrade.frameRoot.Find("ItemsLeft").GetComponent<UILabel>().text });
        Assert.True(upgrade.frameRoot.Find("Upgrade").GetComponent<Collider>().enabled);

        // Pressing upgrade hides the popup's frame while the animation runs. The summary replaces
        // the animation once it ends.
        upgrade.gameObject.SendMessage("OnUpgradeButton", upgrade.gameObject, SendMessageOptions.RequireReceiver);
        Assert.True(EngineLoop.RunUntil(() => Find<HeroUpgradeAnimationPopupController>() != null, 5f));
        Assert.False(upgrade.frameRoot.gameObject.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => Find<HeroUpgradeSummaryPopupController>() != null, 5f));
        Assert.Null(Find<HeroUpgradeAnimationPopupController>());
        EngineLoop.Step(0.1f);
        HeroUpgradeSummaryPopupController summary = Find<HeroUpgradeSummaryPopupController>();
        // The new card's prestige ratio reads 1/2 for Bronze of Silver, and 0/3 after a transcend.
        Assert.EndsWith(prestigeShown, Plain(summary.transform.Find("New/PrestigeLabel").GetComponent<UILabel>()));

        summary.gameObject.SendMessage("OnCloseButton", summary.gameObject, SendMessageOptions.RequireReceiver);
        EngineLoop.Step(0.1f);
        // Unity's overloaded == reports a destroyed component as null, while Assert.Null would
        // still see a live reference.
        Assert.True(upgrade == null);
        CharacterState knight = SessionManager.Instance.UserProfile.Characters[hero];
        // The client's profile is read under the resulting id, so a transcended hero is looked up
        // as knight_01_r2.
        Assert.Equal(prestigeMaxLevelAndItems, knight.CurrentPrestige + " " + knight.MaxLevel + " " + SessionManager.Instance.UserProfile.GetCurrency(item));
    }

    [Fact]
    public void TranscendReplacesTheHeroInTheSavedSquadsAndTellsOncePerAnswer()
    {
        // Two items with a cost of 1 are enough for one transcend. The second attempt is refused
        // for another reason.
        Upgradable(true, 2);
        // Two cached squads that contain knight_01, one alone and one in second place.
        PlayerPrefs.SetString("cached_squad_EventSquad", "knight_01");
        PlayerPrefs.SetString("cached_squad_StorySquad", "ogre_01,knight_01");
        var told = new List<string>();
        var succeeded = new List<string>();
        var failed = new List<string>();
        var squads = new string[2];
        // HeroTranscended is static, so the handler is removed in finally to keep it from firing
        // in later tests.
        UpgradeCharacterManager.HeroTranscendedDelegate tell = (id, response) => told.Add(id.Value + " " + response.Success);
        UpgradeCharacterManager.HeroTranscended += tell;
        try
        {
            Boot();
            UpgradeCharacterManager.TranscendCharacter("knight_01", r => succeeded.Add(r.UpdateCharacter.CharacterId), failed.Add);
            Assert.True(EngineLoop.RunUntil(() => SessionManager.Instance.UserProfile.Characters.ContainsKey("knight_01_r2"), 5f));
            // knight_01_r2 has no further transcend, so this call ends in the failure callback.
            UpgradeCharacterManager.TranscendCharacter("knight_01_r2", r => succeeded.Add(r.UpdateCharacter.CharacterId), failed.Add);
            Assert.True(EngineLoop.RunUntil(() => failed.Count > 0, 5f));
            // Extra frames give any duplicate HeroTranscended call time to show up in told.
            EngineLoop.Run(5, 0.1f);
            squads = new[] { PlayerPrefs.GetString("cached_squad_EventSquad"), PlayerPrefs.GetString("cached_squad_StorySquad") };
        }
        finally
        {
            UpgradeCharacterManager.HeroTranscended -= tell;
            PlayerPrefs.SetString("cached_squad_EventSquad", "");
            PlayerPrefs.SetString("cached_squad_StorySquad", "");
            PlayerPrefs.Save();
        }

        // One event per answer, including the refusal, which is told with Success False.
        Assert.Equal(new[] { "knight_01 True", "knight_01_r2 False" }, told);
        Assert.Equal(new[] { "knight_01_r2" }, succeeded);
        Assert.Equal(new[] { "knight_01_r2 cannot transcend" }, failed);
        // knight_01 is replaced in each cached squad at its own position.
        Assert.Equal(new[] { "knight_01_r2", "ogre_01,knight_01_r2" }, squads);
        Profile profile = SessionManager.Instance.UserProfile;
        Assert.Equal(new object[] { "knight_01_r2", Rarity.R2, 1 }, new object[] { string.Join(",", profile.Squad), profile.Characters["knight_01_r2"].Rarity, profile.GetCurrency("transcendBruiser") });
    }

    [Fact]
    public void ARefusedUpgradeRunsTheFailureCallback()
    {
        // One item against a prestige cost of 2.
        Upgradable(false, 1);
        Boot();
        var results = new List<string>();
        UpgradeCharacterManager.PrestigeCharacter("knight_01", r => results.Add("upgraded"), results.Add);
        Assert.True(EngineLoop.RunUntil(() => results.Count > 0, 5f));

        Assert.Equal(new[] { "not enough prestigeBruiser to prestige knight_01" }, results);
        // The refusal leaves the server-side count untouched.
        Assert.Equal(1, Player.Currencies["prestigeBruiser"].Amount);
    }

    [Fact]
    public void TheLevelDisplaysPrefixTheirWords()
    {
        // Replaces the translation table by field name, so the labels format from these strings
        // only.
        SetField(TranslateManager.Instance, "strings", new Dictionary<string, string>
        {
            { "upgradesummarylevellabel", "Level" }, { "levelformat", "Level {0}/{1}" },
            { "upgradesummarymaxlevellabel", "Max Level" }, { "statprestigelabel", "Prestige" }
        });
        Transform root = Root("Levels");
        LevelRatioDisplay ratio = Add<LevelRatioDisplay>(root, "Ratio", "_ratioLabel", Add<UILabel>(root, "RatioLabel"));
        LevelValueDisplay level = Add<LevelValueDisplay>(root, "Level", "_valueLabel", Add<UILabel>(root, "LevelLabel"));
        MaxLevelValueDisplay max = Add<MaxLevelValueDisplay>(root, "Max", "_valueLabel", Add<UILabel>(root, "MaxLabel"));
        PrestigeRatioDisplay prestige = Add<PrestigeRatioDisplay>(root, "Prestige", "_ratioLabel", Add<UILabel>(root, "PrestigeLabel"));
        root.gameObject.SetActive(true);

        ratio.SetRatio(3, 5);
        level.value = 12;
        max.value = 20;
        // Bronze against a maximum of Gold reads as 1/3.
        prestige.SetPrestigeRatio(Prestige.Bronze, Prestige.Gold);
        Assert.Equal(new[] { "Level 3/5", "Level 12", "Max Level 20", "Prestige 1/3" },
            new[] { "RatioLabel", "LevelLabel", "MaxLabel", "PrestigeLabel" }.Select(n => Plain(root.Find(n).GetComponent<UILabel>())));
    }

    [Fact]
    public void CharacterStatsAreFormattedFromTheirStrings()
    {
        SetField(TranslateManager.Instance, "strings", new Dictionary<string, string> { { "statattackvalueformat", "{0:0.0}" }, { "statattackshortname", "ATK" } });

        // Attack uses the "{0:0.0}" format, the short name is appended on request, and the
        // increase form adds "+". Speed has no entries here and comes out as plain "3".
        Assert.Equal(new[] { "12.5", "12.5 ATK", "+12.5 ATK", "3" }, new[]
        {
            CharacterDisplaySettings.StatFormat(DisplayedCharacterStat.Attack, 12.5),
            CharacterDisplaySettings.StatFormat(DisplayedCharacterStat.Attack, 12.5, true),
            CharacterDisplaySettings.StatIncreaseFormat(DisplayedCharacterStat.Attack, 12.5),
            CharacterDisplaySettings.StatFormat(DisplayedCharacterStat.Speed, 3)
        });
    }

    [Fact]
    public void TheCinemaRequirementWaitsForAnUpgradableHero()
    {
        SessionManager.Instance.DataModel = GameData.Model();
        Profile player = GameData.NewPlayer(1);
        // The profile is set directly with no Boot, so the changes below are made to the same
        // objects the requirement reads.
        SessionManager.Instance.SetProfile(player);
        CinemaHeroCanUpgradeRequirement requirement = new GameObject("Cinema").AddComponent<CinemaHeroCanUpgradeRequirement>();
        SetField(requirement, "_onCanPrestige", true);
        bool before = requirement.canTrigger;

        CharacterState knight = player.Characters["knight_01"];
        // Prestige room and info are given to the knight, with no call made on the requirement
        // between the two reads of canTrigger.
        knight.MaxPrestige = Prestige.Bronze;
        knight.PrestigeInfo = new PrestigeInfo { NewMaxLevel = 5, CostToPrestige = 1 };
        Assert.Equal(new[] { false, true }, new[] { before, requirement.canTrigger });
    }

    [Fact]
    public void TheNewHeroBadgeClearsWhenTheHeroIsMarkedOldAndTheCountBadgesCount()
    {
        // The stored new-hero dictionary is saved, cleared for the test, and restored in finally.
        string saved = PlayerPrefs.GetString("new_hero_dict");
        PlayerPrefs.SetString("new_hero_dict", "");
        try
        {
            Boot();
            // A pushed character update adds ogre_01, which then counts as a new hero.
            server.Push(new UpdateCharacterResponse { Success = true, Characters = new List<CharacterState> { new CharacterState { CharacterId = "ogre_01" } } });
            Assert.True(EngineLoop.RunUntil(() => SessionManager.Instance.UserProfile.Characters.ContainsKey("ogre_01"), 5f));
            NewHeroBadgeController badge = new GameObject("Ogre").AddComponent<NewHeroBadgeController>();
            GameObject shown = Child(badge.transform, "New").gameObject;
            SetField(badge, "_badge", shown);
            // One frame lets the badge start before its characterId is assigned.
            EngineLoop.Step(0.1f);
            badge.characterId = "ogre_01";
            var counts = new List<int> { new NewHeroesBadge().BadgeCount };
            bool before = shown.activeSelf;

            // Marking the hero old hides the badge and drops the new-heroes count from 1 to 0.
            NewHeroManager.Instance.MarkHeroAsOld("ogre_01");
            counts.Add(new NewHeroesBadge().BadgeCount);
            Assert.Equal(new[] { true, false }, new[] { before, shown.activeSelf });
            Assert.Equal(new[] { 1, 0 }, counts);
            Assert.Equal(500, new CurrencyBadge("gold", "prestigeBruiser").BadgeCount);
        }
        finally
        {
            PlayerPrefs.SetString("new_hero_dict", saved);
            PlayerPrefs.Save();
        }
    }

    [Fact]
    public void TimeCacheCountsADeployedHerosTimeDownAndDropsAHeroThatHasLeft()
    {
        CharacterState knight = Player.Characters["knight_01"];
        knight.Role = CharacterRole.SideMission;
        // The profile holds the time in milliseconds, and the cache returns seconds. The later
        // check multiplies by 1000 to compare the two.
        knight.SideMissionTimeLeft = 90500;
        Boot();
        float start = TimeCache.Instance.GetHeroDeployedTimeLeft("knight_01");

        EngineLoop.Run(10, 1f);
        float left = TimeCache.Instance.GetHeroDeployedTimeLeft("knight_01");
        // Ten one-second frames take 10 s off the cache, within 0.01 s.
        Assert.InRange(start - left, 9.99f, 10.01f);
        // The profile's millisecond value is kept in step with the cache to within 1 ms.
        Assert.InRange(SessionManager.Instance.UserProfile.Characters["knight_01"].SideMissionTimeLeft, (long)(left * 1000) - 1, (long)(left * 1000) + 1);

        // A pushed profile with no characters and an empty squad.
        Profile without = GameData.NewPlayer(AppConfig.playerId);
        without.Characters = new Dictionary<string, CharacterState>();
        without.Squad.Clear();
        server.Push(without);
        Assert.True(EngineLoop.RunUntil(() => SessionManager.Instance.UserProfile.Characters.Count == 0, 5f));
        // Two more frames let the cache drop the departed hero, after which it reports 0.
        EngineLoop.Run(2, 1f);
        Assert.Equal(0f, TimeCache.Instance.GetHeroDeployedTimeLeft("knight_01"));
    }
}
