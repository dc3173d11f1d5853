/*
 * Tests of the startup sequence and the lobby's message handlers, run against the local server
 * that ServerTest provides as server. Boot creates a StartupManager, queues a callback and runs
 * the loop until that callback fires, so after Boot the data model, strings and profile are
 * loaded. The lobby tests push messages through server.Push and run the loop until some visible
 * effect appears, then check the profile and the session.
 */
using System.Collections.Generic;
using TaltaDor.Common;
using TaltaDor.DataModel;
using TaltaDor.Matchmaking;
using TaltaDor.Profile;
using UnityEngine;
using Xunit;

// The start and the lobby's handlers, against the game server's stand-in on loopback.
public class SessionTests : ServerTest
{
    /// <summary>
    /// The callback is queued before startup has finished. The assertion fails the test if startup
    /// does not finish within 10 seconds.
    /// </summary>
    StartupManager Boot(List<string> calls)
    {
        StartupManager boot = new GameObject("StartupManager").AddComponent<StartupManager>();
        boot.Callback(() => calls.Add("queued"));
        Assert.True(EngineLoop.RunUntil(() => calls.Count > 0, 10f));
        return boot;
    }

    [Fact]
    public void StartEndsWithTheDataModelStringsAndProfileInThenRunsTheCallbacks()
    {
        var calls = new List<string>();
        StartupManager boot = Boot(calls);
        // A callback added after startup runs at once, without another step, so it follows
        // "queued".
        boot.Callback(() => calls.Add("late"));

        Assert.Equal(new[] { "queued", "late" }, calls);
        Assert.Equal(200, Model.Instance.Levels[2].XpMax);
        Assert.Equal("Knight", Model.Instance.Characters["knight_01"].name);
        Assert.Equal("Player" + AppConfig.playerId, SessionManager.Instance.UserProfile.GamerTag);
        // The crash reporter's username is expected to match the session's local player name.
        Assert.Equal(SessionManager.Instance.localPlayerName, CrittercismManager.username);
    }

    // A currency value replaces that currency, a character without stats keeps its old ones, a hero that
    // joins outside the squad is new, and a set squad changes the profile's and tells the listeners with a
    // copy.
    [Fact]
    public void PushedProfileChangesFollowTheLobbysRules()
    {
        Boot(new List<string>());
        SessionManager session = SessionManager.Instance;
        Profile profile = session.UserProfile;
        int updates = 0;
        // Counts ProfileUpdated events. The three pushes below are expected to raise exactly two
        // of them.
        session.ProfileUpdated += p => updates++;
        List<string> told = null;
        session.lobbyResponseProcessor.OnSquadChanged += squad => told = squad;

        server.Push(new CurrencyValue { CurrencyId = "gold", Amount = 900 });
        server.Push(new UpdateCharacterResponse { Success = true, Characters = new List<CharacterState> { new CharacterState { CharacterId = "knight_01", Skills = new List<SkillState>() }, new CharacterState { CharacterId = "ogre_01" } } });
        server.Push(new SetSquadResponse { Success = true, Squad = new List<string> { "ogre_01", "knight_01" } });
        // The squad change is the last of the three pushes, so the wait ends once it has been
        // handled.
        Assert.True(EngineLoop.RunUntil(() => told != null, 5f));

        Assert.Equal(900, profile.GetCurrency("gold"));
        CharacterState knight = profile.CharactersReadOnly["knight_01"];
        // The knight's empty skill list replaces its old skills, but the knight was sent without
        // stats, so its attack of 10 remains.
        Assert.Empty(knight.Skills);
        Assert.Equal(10, knight.Stats[DisplayedCharacterStat.Attack]);
        Assert.Equal(2, updates);
        Assert.True(NewHeroManager.Instance.IsHeroNew("ogre_01"));
        Assert.False(NewHeroManager.Instance.IsHeroNew("knight_01"));
        Assert.Equal(new[] { "ogre_01", "knight_01" }, profile.Squad);
        Assert.Equal(profile.Squad, told);
        // Listeners get a list equal to the profile's squad but not the same object.
        Assert.NotSame(profile.Squad, told);
    }

    // A scene pushed by a button is left for Default when matchmaking fails; a match result for the game
    // already being joined is dropped.
    [Fact]
    public void FailedMatchmakingPopsToDefaultAndARepeatedMatchIsDropped()
    {
        Boot(new List<string>());
        SessionManager session = SessionManager.Instance;
        var button = new GameObject("help").AddComponent<GotoSceneButtonController>();
        button.scene = SceneRegistry.Scene.HelpScene;
        button.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        EngineLoop.Step(0.1f);
        Assert.Equal("HelpScene", Application.loadedLevelName);
        // Loading the help scene destroys the button that pushed it.
        Assert.True(button == null);

        server.Push(new MatchmakingResponse { Success = false });
        server.Push(new MatchResult { Success = true, GameId = "game_1", MissionId = "mars_1", Token = "first" });
        server.Push(new MatchResult { Success = true, GameId = "game_1", MissionId = "mars_1", Token = "again" });
        // The gold value is pushed last as a marker, so when gold reads 1 the matchmaking failure
        // and both match results have been handled.
        server.Push(new CurrencyValue { CurrencyId = "gold", Amount = 1 });
        Assert.True(EngineLoop.RunUntil(() => session.UserProfile.GetCurrency("gold") == 1, 5f));

        Assert.Equal("Default", Application.loadedLevelName);
        // The second result has the same GameId, so it is dropped and the first token is kept.
        Assert.Equal("first", session.CurrGameTokenResponse.Token);
        Assert.NotNull(session.GameServerConnection);
    }

    [Fact]
    public void FailedProfileAnswerLeavesTheProfileUnset()
    {
        // With no profiles on the server, the profile subscription fails.
        server.profiles.Clear();
        SessionManager session = SessionManager.Instance;
        session.ConnectToLobby();
        bool answered = false;
        // The extra handler only reports that the subscription answer has arrived, so the test
        // knows when the profile can be checked.
        session.lobbyResponseProcessor.AddHandler(ProfileConstants.moduleId, TaltaDor.Profile.MessageType.ProfileSubscriptionResponse, m => answered = true);

        Assert.True(EngineLoop.RunUntil(() => answered, 5f));
        Assert.Null(session.UserProfile);
    }
}
