/*
 * Tests the step-up gacha screens by building each UI hierarchy by hand under an inactive root,
 * booting the session against the server in ServerTest, and then driving the display with SetOffer
 * and SendMessage the way its buttons would. Each test seeds the server's offers and player
 * profile before Boot, so the client profile starts from that state. Server replies arrive
 * asynchronously, so assertions wait with EngineLoop.RunUntil. Charges are checked on both the
 * server's Player and the client's UserProfile.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Profile;
using UnityEngine;
using Xunit;

// The step-up gacha offer behind its purchase check, the reward reveal and the loot rewards list, against the
// game server's stand-in on loopback.
public class GachaTests : ServerTest
{
    public override void Dispose()
    {
        // UICamera.blockingInput is static and one test sets it, so it is cleared here to keep
        // later tests from starting blocked.
        base.Dispose();
        UICamera.blockingInput = false;
    }

    /// <summary>
    /// The server-side profile. UserProfile is the client's copy, so comparing the two shows
    /// whether a charge reached the server.
    /// </summary>
    Profile Player { get { return server.profiles[AppConfig.playerId]; } }

    static Profile UserProfile { get { return SessionManager.Instance.UserProfile; } }

    static UILabel Label(Transform parent, string name) { return Add<UILabel>(parent, name); }

    static UISpriteProxy Proxy(Transform parent, string name)
    {
        // The proxy goes on the same object as its UISprite, which it then drives.
        return Add<UISprite>(parent, name).gameObject.AddComponent<UISpriteProxy>();
    }

    // Scenes are built under an inactive root, which is then activated, so each Awake finds its fields set.
    static Transform Root(string name)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        return root.transform;
    }

    /// <summary>
    /// Throws if the child or its label is missing, which fails the test.
    /// </summary>
    static string Text(Component parent, string child) { return parent.transform.Find(child).GetComponent<UILabel>().text; }

    // The atlas an icon shows, once loaded; the atlases are blank, so the sprite's name is not kept.
    static string Atlas(Component icon)
    {
        // Null until the asynchronous atlas load has finished.
        UIAtlas atlas = icon.GetComponentInChildren<UISprite>().atlas;
        return atlas != null ? atlas.name : null;
    }

    /// <summary>
    /// Children in sibling order, inactive ones included, so callers filter on activeSelf where
    /// they need to.
    /// </summary>
    static IEnumerable<Transform> Children(Transform parent) { return Enumerable.Range(0, parent.childCount).Select(parent.GetChild); }

    // The step-up popup: the offer's card, the suit's card with its skills, the skill's card, the countdown,
    // the sale tag, the steps left, the guaranteed items' grid with its item template, and the price.
    static StepUpGachaDisplay Display()
    {
        Transform root = Root("StepUp");
        var display = root.gameObject.AddComponent<StepUpGachaDisplay>();
        // The name and value pairs after the object name set private fields on the new component,
        // here the offer card's title and description labels.
        display.generalDisplay = Add<GeneralGachaDisplay>(root, "Offer", "_titleLabel", Label(root, "Title"), "_descriptionLabel", Label(root, "Description"));
        display.suitDisplay = Add<CharacterInfoDisplay>(root, "Suit");
        Transform suit = display.suitDisplay.transform;
        display.suitDisplay.suitRarityIcons = Child(suit, "Stars");
        SkillInfoDisplay skillTemplate = Add<SkillInfoDisplay>(suit, "SkillTemplate");
        SetField(skillTemplate, "_icon", Proxy(skillTemplate.transform, "Icon"));
        SetField(display.suitDisplay, "_nameLabel", Label(suit, "Name"));
        SetField(display.suitDisplay, "_validSkills", Add<ValidSkills>(suit, "Skills", "_grid", Add<UIGrid>(suit, "SkillGrid"), "_template", skillTemplate.gameObject));
        display.skillDisplay = Add<SkillInfoDisplay>(root, "Skill");
        SetField(display.skillDisplay, "_icon", Proxy(display.skillDisplay.transform, "Icon"));
        display.timeCountdownDisplay = Add<TimeCountdownDisplay>(root, "Countdown");
        SetField(display.timeCountdownDisplay, "_label", Label(display.timeCountdownDisplay.transform, "Time"));
        // The countdown starts hidden; an offer with time left is expected to show it.
        display.timeCountdownDisplay.gameObject.SetActive(false);
        display.saleLabel = Label(Child(root, "SaleTag"), "Sale");
        display.stepLabel = Label(root, "Steps");
        display.bonusItemDisplay = Child(root, "Bonus").gameObject;
        // The item template is deactivated, so only its active clones in the grid count as shown
        // items.
        BonusItemDisplay item = Add<BonusItemDisplay>(Add<InstantGrid>(display.bonusItemDisplay.transform, "Grid").transform, "ItemTemplate");
        SetField(item, "_icon", Add<UISprite>(item.transform, "Icon"));
        SetField(item, "_amountLabel", Label(item.transform, "Amount"));
        item.gameObject.SetActive(false);
        display.bonusItemTemplate = item.gameObject;
        CurrencyCostDisplay cost = Add<CurrencyCostDisplay>(root, "Price");
        SetField(cost, "_amountLabel", Label(cost.transform, "Amount"));
        SetField(cost, "_icon", Proxy(cost.transform, "Icon"));
        display.stepUpOption = new BasicGachaDisplay.PurchaseOption { cost = cost };
        // Activated last, so each component's Awake finds its fields already set.
        root.gameObject.SetActive(true);
        return display;
    }

    static IEnumerable<string> SkillsShown(StepUpGachaDisplay display)
    {
        // Only skill cards cloned from the template are named with the "item" prefix, which
        // excludes the template itself.
        return display.suitDisplay.GetComponentsInChildren<SkillInfoDisplay>().Where(s => s.name.StartsWith("item")).Select(s => s.skillState.SkillId);
    }

    [Fact]
    public void AStepUpOfferShowsItsFeaturedSuitAndSkillsStepsLeftSaleCountdownAndGuaranteedItems()
    {
        Boot();
        StepUpGachaDisplay display = Display();
        // 3600 seconds left should read 1:00:00, or 0:59 and some seconds if a second has passed.
        // The wait covers the asynchronous load of the suit's skills.
        display.SetOffer(server.offers["stepup_1"], 3600, UserProfile, null);
        Assert.True(EngineLoop.RunUntil(() => SkillsShown(display).Any(), 5f));

        Assert.Equal("Step-up summon", Text(display, "Title"));
        Assert.Equal("Ogre", Text(display.suitDisplay, "Name"));
        Assert.Equal(new[] { "ogre_attack" }, SkillsShown(display));
        Assert.Equal("3 steps left", display.stepLabel.text);
        Assert.True(display.saleLabel.transform.parent.gameObject.activeSelf);
        Assert.Equal("-50%", display.saleLabel.text);
        Assert.Matches(@"^(1:00:00|0:59:\d\d)$", Text(display.timeCountdownDisplay, "Time"));
        Transform grid = display.bonusItemTemplate.transform.parent;
        Assert.Equal(new[] { "item00 x50 reward_currency", "item01 x2 reward_xpcharacteritem" },
            Children(grid).Where(t => t.gameObject.activeSelf).Select(t => t.name + " " + Text(t, "Amount") + " " + t.Find("Icon").GetComponent<UISprite>().spriteName));
        Assert.Equal("100", Text(display.stepUpOption.cost, "Amount"));

        // The next step features skills, has no sale and guarantees nothing.
        display.SetOffer(server.offers["stepup_2"], 0, UserProfile, null);
        Assert.Equal("ogre_attack", display.skillDisplay.skillState.SkillId);
        Assert.Equal("2 steps left", display.stepLabel.text);
        Assert.False(display.saleLabel.transform.parent.gameObject.activeSelf);
        Assert.False(display.bonusItemDisplay.activeSelf);

        // Shown again with the ogre's suit, then the knight's twice, and closed: no suit's entry still calls it.
        display.SetOffer(server.offers["stepup_1"], 0, UserProfile, null);
        display.SetOffer(server.offers["stepup_3"], 0, UserProfile, null);
        display.SetOffer(server.offers["stepup_3"], 0, UserProfile, null);
        Object.Destroy(display.gameObject);
        EngineLoop.Step(0.1f);
        // Reads the non-public Changed event of each skin's repository entry through reflection.
        // Null means no handler is left subscribed.
        FieldInfo changed = typeof(SkinRepository.Entry).GetField("Changed", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.All(new[] { "ogre_01_r1", "knight_01_r2" }, skin => Assert.Null(changed.GetValue(SessionManager.Instance.skinRepository.Get(skin))));
    }

    [Fact]
    public void ASpinTheBalanceCoversIsSentInItsCurrencysFormAndCharged()
    {
        string ticket = DataModelConstants.LowGradeGachaTicket;
        // One low-grade ticket is given to the player before Boot, so the client profile sees it.
        Player.Currencies[ticket] = new CurrencyValue { CurrencyId = ticket, Amount = 1 };
        Boot();
        StepUpGachaDisplay display = Display();
        Future<PurchaseTracker> spin = display.SetOffer(server.offers["stepup_1"], 0, UserProfile, null);
        display.SendMessage("OnStepUp", SendMessageOptions.RequireReceiver);
        // The spin's purchase tracker names the "stepup" offer.
        Assert.Equal("stepup", spin.value.specificId);
        // The server takes a premium spin only for an offer not paid in tickets, and a ticketed one only for one that is.
        Assert.True(EngineLoop.RunUntil(() => UserProfile.GetCurrency("gold") == 400 && UserProfile.Characters.ContainsKey("ogre_01"), 5f));
        Assert.Equal(400, Player.Currencies["gold"].Amount);

        display.SetOffer(server.offers["stepup_3"], 0, UserProfile, null);
        Assert.Equal("Last step", display.stepLabel.text);
        display.SendMessage("OnStepUp", SendMessageOptions.RequireReceiver);
        // The ticketed last step uses up the ticket and leaves gold at 400.
        Assert.True(EngineLoop.RunUntil(() => UserProfile.GetCurrency(ticket) == 0 && UserProfile.Characters.ContainsKey("knight_01_r2"), 5f));
        Assert.Equal(400, UserProfile.GetCurrency("gold"));
    }

    [Fact]
    public void AShortfallSendsNothingAndShowsTheNotEnoughPopupWhoseButtonOpensTheCurrencyTab()
    {
        // 50 gold is less than the offer's price of 100, so the spin must not be sent.
        Player.Currencies["gold"].Amount = 50;
        // Registers how the popup scene is built when it is loaded by name.
        Application.levels["IconPopupScene"] = () =>
        {
            Transform root = Root("IconPopup");
            var popup = root.gameObject.AddComponent<ImagePopupController>();
            popup.title = Label(root, "Title");
            popup.message = Label(root, "Message");
            popup.rightLabel = Label(root, "RightLabel");
            popup.icon = Proxy(root, "Icon");
            popup.frameRoot = Child(root, "Frame");
            root.gameObject.SetActive(true);
        };
        Boot();
        new GameObject("Store").AddComponent<StoreController>();
        StepUpGachaDisplay display = Display();
        Future<PurchaseTracker> spin = display.SetOffer(server.offers["stepup_1"], 0, UserProfile, null);
        bool sent = false;
        spin.SetDoneProc(f => sent = true);
        UICamera.blockingInput = true; // as the pressed spin button does
        display.SendMessage("OnStepUp", SendMessageOptions.RequireReceiver);
        EngineLoop.Step(0.02f);

        var shown = Object.FindObjectOfType<ImagePopupController>();
        Assert.Equal("NOT ENOUGH GOLD", shown.title.text);
        Assert.Equal("You need more gold for this spin.", shown.message.text);
        Assert.Equal("Get more", shown.rightLabel.text);
        Assert.True(EngineLoop.RunUntil(() => Atlas(shown.icon) == "Assets/Asset Bundles/Store/Currency/Currency Atlas google.prefab", 5f));
        // The popup clears the input block that the spin button set, and the spin's future never
        // completes.
        Assert.False(UICamera.blockingInput);
        Assert.False(sent);

        // The right button loads the store's currency tab, and the player's gold on the server is
        // unchanged.
        shown.SendMessage("OnRightButton", SendMessageOptions.RequireReceiver);
        EngineLoop.Run(2, 0.02f);
        Assert.Equal("StoreAscTab", Application.loadedLevelName);
        Assert.Equal(50, Player.Currencies["gold"].Amount);
    }

    static SkillDiffDisplay Diff(Transform parent, string name)
    {
        // A diff row with level and rarity labels, which the reveal page fills as "before >
        // after".
        SkillDiffDisplay diff = Add<SkillDiffDisplay>(parent, name);
        SetField(diff, "_levelLabel", Label(diff.transform, "Level"));
        SetField(diff, "_rarityLabel", Label(diff.transform, "Rarity"));
        return diff;
    }

    // The reveal page of a skill: its card, a flair per rarity, the diffs, and the situations that continue
    // by themselves: a new skill and a rarity increase.
    static RevealNewSkill RevealPage()
    {
        Transform root = Root("Reveal");
        var page = root.gameObject.AddComponent<RevealNewSkill>();
        SkillInfoDisplay card = Add<SkillInfoDisplay>(root, "Skill");
        SetField(card, "_icon", Proxy(card.transform, "Icon"));
        SetField(page, "_skillDisplay", card);
        SetField(page, "_flairs", Enumerable.Range(1, 5).Select(rarity => Child(root, "Flair" + rarity).gameObject).ToArray());
        // One flag per RewardSituation value, indexed by the enum's number; only a new skill and a
        // rarity increase continue by themselves.
        var auto = new bool[9];
        auto[(int)RewardSituation.NewSkill] = auto[(int)RewardSituation.SkillRarityIncrease] = true;
        SetField(page, "_doAutoContinue", auto);
        SetField(page, "_hideOnContinue", new[] { Child(root, "TapToContinue").gameObject });
        SetField(page, "_newSkillRarityDisplay", Diff(root, "RarityDiff"));
        SetField(page, "_dupeSkillDisplay", Diff(root, "LevelDiff"));
        root.gameObject.SetActive(true);
        return page;
    }

    [Fact]
    public void TheRevealPageShowsANewSkillALevelUpAndARarityIncreaseAgainstTheProfileBeforeEachSpin()
    {
        Player.Skills["warlord_attack"] = new SkillState("warlord_attack", 4, 5);
        Boot();
        GachaRewards rewards = null;
        // Captures each GachaRewards message the lobby receives, so the test can feed every reward
        // to the reveal page.
        SessionManager.Instance.lobbyResponseProcessor.AddHandler(GachaConstants.moduleId, TaltaDor.Gacha.MessageType.GachaRewards, m => rewards = (GachaRewards)m.body);
        StepUpGachaDisplay display = Display();
        RevealNewSkill page = RevealPage();
        // Two spins of the same offer: the second compares with the skills the first gave.
        var spins = Enumerable.Range(0, 2).Select(spin =>
        {
            // Cleared before each spin so the wait below sees only the new message.
            rewards = null;
            display.SetOffer(server.offers["stepup_2"], 0, UserProfile, null);
            display.SendMessage("OnStepUp", SendMessageOptions.RequireReceiver);
            Assert.True(EngineLoop.RunUntil(() => rewards != null, 5f));
            return string.Join("; ", rewards.Rewards.Select(reward =>
            {
                // Reset, SetReward and OnPageFlipComplete run in the order a page turn uses. The
                // summary lists the card's skill, the active flair, whether the page continues,
                // and each active diff.
                page.Reset();
                page.SetReward(rewards, reward, true);
                page.OnPageFlipComplete();
                SkillState card = page.GetComponentInChildren<SkillInfoDisplay>().skillState;
                return string.Join(" ", new[] { card.SkillId, Children(page.transform).Single(t => t.name.StartsWith("Flair") && t.gameObject.activeSelf).name, page.allowContinue ? "continues" : "waits" }
                    .Concat(page.GetComponentsInChildren<SkillDiffDisplay>().Where(d => d.gameObject.activeSelf).Select(d => d.name + " " + Text(d, "Level") + ", " + Text(d, "Rarity"))));
            }));
        }).ToList();
        // First spin: ogre_attack is new and continues; knight_attack goes from level 1 to 2 and
        // warlord_attack from 4 to 5, and both wait. The second spin compares with the levels the
        // first one gave: warlord_attack goes from 5 to 6 and from R1 to R2, so it shows the
        // rarity diff and Flair2 and continues.
        Assert.Equal(new[] {
            "ogre_attack Flair1 continues; knight_attack Flair1 waits LevelDiff 1 > 2, R1 > R1; warlord_attack Flair1 waits LevelDiff 4 > 5, R1 > R1",
            "ogre_attack Flair1 waits LevelDiff 1 > 2, R1 > R1; knight_attack Flair1 waits LevelDiff 2 > 3, R1 > R1; warlord_attack Flair2 continues RarityDiff 5 > 6, R1 > R2" }, spins);

        // AllowContinue also hides the "tap to continue" hint.
        page.AllowContinue();
        Assert.True(page.allowContinue);
        Assert.False(page.transform.Find("TapToContinue").gameObject.activeSelf);
    }

    // A row of the loot list, from the template of its kind, whose description tells the template.
    static UIWidget Row(Transform parent, int key)
    {
        // Each template row is named after its key and its description is filled with that name,
        // so a row that keeps the description shows which template it was built from.
        UIWidget row = Add<UIWidget>(parent, "Template" + key);
        RewardsEntry entry = row.gameObject.AddComponent<RewardsEntry>();
        SetField(entry, "_titleLabel", Label(row.transform, "Title"));
        SetField(entry, "_descLabel", Label(row.transform, "Desc"));
        SetField(entry, "_icon", Proxy(row.transform, "Icon"));
        row.transform.Find("Desc").GetComponent<UILabel>().text = row.name;
        return row;
    }

    [Fact]
    public void TheLootListBuildsARowPerRewardThroughItsRowPool()
    {
        Boot();
        var cam = new GameObject("camera");
        cam.AddComponent<Camera>().orthographicSize = 250f;
        var scroller = cam.AddComponent<CamScroller>();
        scroller.contents = new GameObject("contents").transform;
        Transform root = Root("Loot");
        var loot = root.gameObject.AddComponent<LootRewardsRowPoolManager>();
        RowPool pool = Add<RowPool>(root, "Pool", "scroller", scroller, "dataObject", root.gameObject);
        // A suit reward ends up on template 2 and a skill reward on template 5, as the
        // descriptions at the end show.
        pool.templates = new[] { 1, 2, 5 }.Select(key => new RowPool.Template { key = key, target = Row(root, key) }).ToArray();
        SetField(loot, "_rowPool", pool);
        root.gameObject.SetActive(true);

        loot.Initialize(new List<Reward>
        {
            new Reward { RewardType = RewardType.Currency, RewardId = "gold", RewardValue = 50 },
            new Reward { RewardType = RewardType.Suit, RewardId = "ogre_01_r1", RewardValue = 1 },
            new Reward { RewardType = RewardType.Skill, RewardId = "knight_attack", RewardValue = 1 },
        });
        // Rows are cloned under the scroller's contents and named "row 000" and so on, so sorting
        // by name restores reward order.
        var rows = scroller.contents.GetComponentsInChildren<RewardsEntry>().OrderBy(row => row.name).ToList();
        Assert.True(EngineLoop.RunUntil(() => rows.All(row => Atlas(row) != null), 5f));
        // The currency row's title and description are its translation keys. The suit row keeps
        // its template's description, and the skill row has an empty title.
        Assert.Equal(new[] { "row 000 gallery_currency_gold_title gallery_currency_gold_desc Core Atlas", "row 001 Ogre Template2 Ogre icon Atlas", "row 002  Template5 Skill Icon Atlas" },
            rows.Select(row => row.name + " " + Text(row, "Title") + " " + Text(row, "Desc") + " " + System.IO.Path.GetFileNameWithoutExtension(Atlas(row))));
    }
}
