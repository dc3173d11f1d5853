/*
 * Tests that drive the popup manager, the major-error handler, the loading popup, hamburger
 * subscreens and the music selector through the engine loop, then check what is left in the scene.
 * The constructor sets up an audio manager, two sound groups, a translation table and a builder
 * for StandardPopupScene, so every popup a test shows is made of labels, buttons and sounds the
 * test can reach. Open shows a model and runs the loop until the popup has faded in. The tests
 * then press buttons by SendMessage or by direct calls, step the loop once, and check which
 * actions ran and whether the popup was destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Popups, subscreens, major errors and music, with the levels registered as their scenes hold them.
public class PopupTests : EngineTest
{
    public PopupTests()
    {
        // The audio manager is created before any test runs, so AudioManager.Instance already
        // exists when the music test reads it.
        new GameObject("AudioManager").AddComponent<AudioManager>();
        summon = Sound("popup_summon");
        dismiss = Sound("popup_dismiss");
        // The table's keys have no underscores, but the tests pass keys such as default_ok_label
        // and lost_message and still expect these texts, so the lookup has to match them with the
        // underscores dropped.
        SetField(TranslateManager.Instance, "strings", new Dictionary<string, string>
        {
            { "quittitle", "Leave?" }, { "quitmessage", "The squad waits." },
            { "defaultyeslabel", "Yes" }, { "defaultnolabel", "No" }, { "defaultoklabel", "OK" },
            { "majorerrorretrytitle", "Try again?" }, { "majorerrorretrylabel", "Retry" }, { "majorerrorquitlabel", "Quit" },
            { "lostmessage", "Lost {0}." }, { "majorerrorauthtitle", "Signed out" }
        });
        // The standard popup's scene: its controller on the root, the frame with the title and buttons, and
        // the message beside the frame, which fades in on its own.
        Application.levels["StandardPopupScene"] = () =>
        {
            var root = new GameObject("StandardPopup");
            var popup = root.AddComponent<MyStandardPopup>();
            // The frame must be set before any Label call, because Label parents each new label
            // under frameRoot.
            popup.frameRoot = new GameObject("Frame").transform;
            popup.frameRoot.parent = root.transform;
            popup.title = Label(popup, "Title");
            popup.message = Label(popup, "Message");
            // Here the message is moved from the frame to the root, so it is a sibling of the
            // frame.
            popup.message.transform.parent = root.transform;
            popup.leftLabel = Label(popup, "Left");
            // Each button is the label's own GameObject, so a test that hides a button also hides
            // its label.
            popup.leftButton = popup.leftLabel.gameObject;
            popup.rightLabel = Label(popup, "Right");
            popup.rightButton = popup.rightLabel.gameObject;
            // The popup is given the constructor's shared groups. The first test expects the
            // AudioSources under the popup to play, while the sources on these shared objects stay
            // silent.
            popup.summonSound = summon;
            popup.dismissSound = dismiss;
        };
    }

    readonly DynamicSoundGroupCreator summon;
    readonly DynamicSoundGroupCreator dismiss;

    /// <summary>
    /// Creates a labelled child of popup.frameRoot. It throws if frameRoot has not been set yet.
    /// </summary>
    static UILabel Label(StandardPopupController popup, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = popup.frameRoot;
        return go.AddComponent<UILabel>();
    }

    /// <summary>
    /// The AudioSource is added before the creator, so the group's object already has a source when
    /// the creator is attached.
    /// </summary>
    static DynamicSoundGroupCreator Sound(string group)
    {
        var go = new GameObject(group);
        go.AddComponent<AudioSource>();
        return go.AddComponent<DynamicSoundGroupCreator>();
    }

    /// <summary>
    /// The loop runs long enough that the title and message reach alpha 1 before the controller is
    /// looked up. If it ran less, the alpha checks in the first test would fail.
    /// </summary>
    static StandardPopupController Open(PopupController.Model model)
    {
        PopupManager.Show(model);
        EngineLoop.Run(2, 0.5f);
        return Object.FindObjectOfType<StandardPopupController>();
    }

    [Fact]
    public void AStandardPopupShowsItsTextsAndItsButtonsCloseIt()
    {
        var chosen = new List<string>();
        // NoYes puts "No" on the left button and "Yes" on the right, as the following assertion
        // shows.
        StandardPopupController popup = Open(Modals.NoYes("quit", () => chosen.Add("yes"), () => chosen.Add("no")));

        Assert.Equal(new[] { "Leave?", "The squad waits.", "No", "Yes" },
            new[] { popup.title.text, popup.message.text, popup.leftLabel.text, popup.rightLabel.text });
        Assert.Equal(new[] { 1f, 1f }, new[] { popup.title.alpha, popup.message.alpha });
        AudioSource[] sounds = popup.GetComponentsInChildren<AudioSource>();
        // The children come in order: summon first, then dismiss. On opening, only the summon
        // sound is playing.
        Assert.Equal(new[] { true, false }, new[] { sounds[0].isPlaying, sounds[1].isPlaying });

        popup.gameObject.SendMessage("OnRightButton", SendMessageOptions.RequireReceiver);
        EngineLoop.Step(0.1f);
        Assert.Equal(new[] { "yes" }, chosen);
        // Unity's overloaded == reports a destroyed object as null. This checks that one step
        // after a press the popup is gone, while its dismiss sound keeps playing.
        Assert.True(popup == null);
        Assert.True(sounds[1].isPlaying);
        Assert.False(summon.GetComponent<AudioSource>().isPlaying || dismiss.GetComponent<AudioSource>().isPlaying);

        popup = Open(Modals.NoYes("quit", () => chosen.Add("yes"), () => chosen.Add("no")));
        // The hardware back button returns true to show it was handled, and it runs the left
        // ("no") action.
        Assert.True(popup.OnHardwareBackButton());
        EngineLoop.Step(0.1f);
        Assert.Equal(new[] { "yes", "no" }, chosen);
        Assert.True(popup == null);
    }

    [Fact]
    public void AOneButtonPopupHidesTheLeftButtonAndRoutesItToTheRightAction()
    {
        int done = 0;
        // With a TranslateScene in the scene, the label key passed to One comes out as "OK".
        new GameObject("Scene").AddComponent<TranslateScene>();
        StandardPopupController popup = Open(Modals.One("Saved", "Your squad is saved.", "default_ok_label", () => done++));

        Assert.Equal("OK", popup.rightLabel.text);
        Assert.False(popup.leftButton.activeSelf);
        // The left button is inactive, but calling its handler still runs the only action exactly
        // once.
        popup.OnLeftButton();
        Assert.Equal(1, done);
    }

    [Fact]
    public void ARestrictedPopupKeepsASecondOfItsSceneFromOpening()
    {
        StandardPopupDataModel first = StandardPopupDataModel.Full("One", null, null, null, "OK", null);
        first.restrictToOne = true;
        PopupManager.Show(first);
        PopupManager.Show(StandardPopupDataModel.Full("Two", null, null, null, "OK", null));
        // The first Show is restricted to one, so the second Show of the same scene in that frame
        // is dropped and only one controller exists.
        EngineLoop.Step(0.1f);
        Assert.Single(Object.FindObjectsOfType<StandardPopupController>());

        // Closing it lets the next one open in the same frame, as an action that opens a popup does.
        PopupManager.Hide(first);
        PopupManager.Show(StandardPopupDataModel.Full("Two", null, null, null, "OK", null));
        EngineLoop.Step(0.1f);
        Assert.Equal("Two", Object.FindObjectOfType<StandardPopupController>().title.text);
    }

    [Fact]
    public void ARetryErrorRunsItsDoneActionAndAFatalOneQuits()
    {
        int retried = 0;
        // The message carries a stack-trace line, and the code 3 fills {0}. The expected text
        // "Lost 3." shows that the trace is left out.
        LocalizedMajorErrorSceneController.Instance.Handler(MajorErrorManager.Situation.Retry, () => retried++, "net", "lost_message\n  at Frame()", 3);
        StandardPopupController popup = Object.FindObjectOfType<StandardPopupController>();
        EngineLoop.Step(0.1f);
        Assert.Equal(new[] { "Try again?", "Lost 3.", "Retry", "Quit" },
            new[] { popup.title.text, popup.message.text, popup.leftLabel.text, popup.rightLabel.text });
        // On a Retry error the left button is "Retry". It runs the done action and does not quit.
        popup.OnLeftButton();
        Assert.Equal(1, retried);
        Assert.False(EngineLoop.hasQuit);

        MajorErrorManager.Show(MajorErrorManager.Situation.Fatal, "auth", "lost_message", 401);
        EngineLoop.Step(0.1f);
        popup = Object.FindObjectOfType<StandardPopupController>();
        // A Fatal error that comes from "auth" uses the signed-out title and appends the code in
        // parentheses, so 401 gives "Lost 401. (401)".
        Assert.Equal(new[] { "Signed out", "Lost 401. (401)", "Quit" }, new[] { popup.title.text, popup.message.text, popup.rightLabel.text });
        // The fatal popup quits even when the left button is pressed.
        popup.OnLeftButton();
        Assert.True(EngineLoop.hasQuit);
        Assert.False(EngineLoop.RunUntil(() => false, 1f));
    }

    [Fact]
    public void ASecondLoadingPopupIsRefused()
    {
        var first = new GameObject("loading").AddComponent<LoadingPopupController>();
        var second = new GameObject("loading").AddComponent<LoadingPopupController>();
        // After one step, the second loading popup has destroyed itself and the first one remains.
        EngineLoop.Step(0.1f);
        Assert.True(first != null);
        Assert.True(second == null);
    }

    [Fact]
    public void AHamburgerEntryLoadsItsSceneOnceAndIsRememberedAsTheLastUsed()
    {
        int loads = 0;
        Application.levels["SettingsScene"] = () =>
        {
            loads++;
            new GameObject("Settings").AddComponent<SettingsController>();
        };
        NavStack.Handler entry = HamburgerSubscreen.Alloc(SceneRegistry.Scene.SettingsScene);
        Assert.True(HamburgerSubscreen.IsAHamburgerSubscreen(entry));

        entry.Show(NavStack.Situation.Push);
        // A second Push of the same entry does not load the scene again, so loads stays 1.
        entry.Show(NavStack.Situation.Push);
        Assert.Equal(1, loads);
        Assert.Equal(SceneRegistry.Scene.SettingsScene, HamburgerSubscreen.lastUsedSubscreen);
        Assert.Equal(SceneRegistry.Scene.SettingsScene, HomeController.hamburgerTab);
        Assert.True(Subscreen<SettingsController>.Instance != null);

        HamburgerSubscreen.DestroyAll();
        // Destroyed objects are removed only as the frame advances, so one step is needed before
        // Instance reads null.
        EngineLoop.Step(0.1f);
        Assert.True(Subscreen<SettingsController>.Instance == null);
    }

    [Fact]
    public void MusicSelectorPlaysTheScenesSongUnlessMusicIsDisabled()
    {
        AudioManager audio = AudioManager.Instance;
        // Music is disabled only while the first selector takes its first step. The flag is
        // cleared before the assertion, so it stays off for later tests even if the assertion
        // fails.
        AppConfig.disableMusic = true;
        new GameObject("music").AddComponent<MusicSelector>().songId = "battle_theme";
        EngineLoop.Step(0.1f);
        AppConfig.disableMusic = false;
        Assert.False(audio.music.isPlaying);

        // A new selector is needed because the first one already ran while music was disabled.
        new GameObject("music").AddComponent<MusicSelector>().songId = "battle_theme";
        EngineLoop.Step(0.1f);
        Assert.True(audio.music.isPlaying);
        Assert.Equal("battle_theme", audio.music.clip.name);
    }
}
