/*
 * Plays missions end to end against the test game server over loopback, with the server stepping
 * the mission every 20 ms by default. Popups are captured by replacing the StandardPopupScene
 * loader, so each one lands in the shown list in order. JoinHeld enters a multiplayer match and
 * stops the server from advancing it. Deliver pushes one message at a time through the real
 * serialiser into the game response processor. The remaining tests check the state, scene, popups
 * and events that follow each message.
 */
using System.Collections.Generic;
using System.IO;
using TaltaDor.Game;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The mission, from the lobby's request to its end, against the game server's stand-in on loopback.
public class MissionTests : ServerTest
{
    /// <summary>
    /// Every popup opened through the scene loader, in order; Popup reads the data model of one of
    /// them.
    /// </summary>
    readonly List<PopupController> shown = new List<PopupController>();
    readonly SessionManager session;

    public MissionTests()
    {
        // A short step time lets whole missions play out within the tests' frame limits.
        server.missionStepMs = 20;
        // Loading the popup scene only adds a PopupController to the list, rather than loading a
        // scene.
        Application.levels["StandardPopupScene"] = () => shown.Add(new GameObject("popup").AddComponent<PopupController>());
        Boot();
        session = SessionManager.Instance;
    }

    StandardPopupDataModel Popup(int index)
    {
        return (StandardPopupDataModel)shown[index].sceneModel;
    }

    // Joins a multiplayer game of mars_1, whose play the server holds back once the warm-up has started.
    void JoinHeld()
    {
        // A step time of 60000 ms keeps the server from moving the mission on while a test feeds
        // its own messages.
        server.missionStepMs = 60000;
        session.lobbyResponseProcessor.RequestMatchmaking("mars_1");
        // Waits for the warm-up, so that messages delivered afterwards reach a game already in
        // progress.
        Assert.True(EngineLoop.RunUntil(() => GameManager.Instance.CurrentGameStatus == GameManager.GameStatus.WarmupStarted, 10f));
    }

    // Hands the message to the mission's processor as its connection would.
    void Deliver(TBase body)
    {
        // Round-trips the body through MessageRegistry, so the processor gets a read message with
        // its module and type filled in.
        var frame = new MemoryStream();
        MessageRegistry.Write(frame, body);
        // Rewinds so Read starts at the frame just written.
        frame.Position = 0;
        session.gameResponseProcessor.ProcessMessage(MessageRegistry.Read(frame));
    }

    [Fact]
    public void AStoryMissionIsJoinedLoadedPlayedAndWon()
    {
        // The player has the ogre, as a step-up spin gives it, so the bots' squad is the knight's next suit.
        server.profiles[AppConfig.playerId].Characters["ogre_01"] = new TaltaDor.Profile.CharacterState { CharacterId = "ogre_01" };
        // The handlers record the ids of every created entity and of entities destroyed while
        // dead.
        var created = new List<short>();
        var defeated = new List<short>();
        EntityManager.Instance.EntityCreated += (id, entity) => created.Add(id);
        EntityManager.Instance.EntityDestroyed += (id, entity) => { if (entity.isDead) defeated.Add(id); };
        bool? won = null;
        session.lobbyResponseProcessor.RequestStoryMission("story_1");
        // MissionEnded can be subscribed only once the game response processor exists, which is
        // after the join.
        Assert.True(EngineLoop.RunUntil(() => session.gameResponseProcessor != null, 5f));
        session.gameResponseProcessor.MissionEnded += result => won = result;
        Assert.True(EngineLoop.RunUntil(() => won != null, 20f));

        Assert.True(won.Value);
        Assert.Equal(GameManager.GameStatus.Complete, GameManager.Instance.CurrentGameStatus);
        // The player's entity has id 1 and the enemies have ids 100 to 102; all three enemies die
        // and the player does not.
        Assert.Equal(new short[] { 1, 100, 101, 102 }, created);
        Assert.Equal(new short[] { 100, 101, 102 }, defeated);
        Assert.Equal(new Vector3(4.5f, 0, 2f), EntityManager.Instance.GetPlayerEntity().transform.position);
        Assert.True(session.UdpGameServerConnection.Available);
        Assert.True(GUIGameImp.Instance.missionCompleted);
        Assert.Equal("mission_victory_title", Popup(shown.Count - 1).title);
    }

    [Fact]
    public void AMissionWhoseEnemyHasNoModelEndsItsLoadAndQuitsToDefault()
    {
        // Blanking the grunt skin's model asset makes that enemy's model impossible to load during
        // the mission load.
        TaltaDor.DataModel.Model.Instance.Skins["grunt_01_r1"].ModelAsset = "";
        session.lobbyResponseProcessor.RequestStoryMission("story_1");
        // Status must pass through Loading and then back to None; one more frame lets the scene
        // change to Default.
        Assert.True(EngineLoop.RunUntil(() => GameManager.Instance.CurrentGameStatus == GameManager.GameStatus.Loading, 5f));
        Assert.True(EngineLoop.RunUntil(() => GameManager.Instance.CurrentGameStatus == GameManager.GameStatus.None, 5f));
        EngineLoop.Step(0.1f);

        Assert.True(MissionLoadManager.Instance.loadingError);
        Assert.Equal("Default", Application.loadedLevelName);
    }

    [Fact]
    public void AWrongJoinTokenReturnsToDefaultWithTheConnectionLostPopup()
    {
        // A match result pushed by the server carries a token the join will not accept.
        server.Push(new TaltaDor.Matchmaking.MatchResult { Success = true, GameId = "game_9", MissionId = "story_1", Token = "wrong" });
        Assert.True(EngineLoop.RunUntil(() => shown.Count > 0, 5f));
        EngineLoop.Run(2, 0.1f);

        Assert.Equal("Default", Application.loadedLevelName);
        // The comparison uses Unity's null overload, so it checks that the popup's object was not
        // destroyed by the scene change.
        Assert.True(shown[0] != null);
        Assert.Equal("game_connection_lost_title", Popup(0).title);
        Assert.Equal(GameManager.GameStatus.None, GameManager.Instance.CurrentGameStatus);
    }

    [Fact]
    public void AnEventForAnUnknownEntitySpawnsItOnlyForSpawn()
    {
        JoinHeld();
        // Entity 7 is unknown and its event is damage, so it is dropped. Entity 8 is unknown too,
        // but its event is a spawn with a skin and an owner.
        Deliver(new EventList { Events = new List<TaltaDor.Game.Event> {
            new TaltaDor.Game.Event { EntityId = 7, Type = EventType.Damage, Stamina = 5 },
            new TaltaDor.Game.Event { EntityId = 8, Type = EventType.Spawn, SkinId = "grunt_01_r1", OwnerId = "enemies", Stamina = 40, MaxStamina = 40, Position = new Position { X = 250, Y = -100 } } } });

        Assert.Null(EntityManager.Instance.GetEntity(7));
        IntentEntity spawned = EntityManager.Instance.GetEntity(8);
        Assert.Equal(IntentEntity.Type.Enemy, spawned.type);
        // Server position 250, -100 becomes 2.5, 0, -1: each coordinate is divided by 100, and the
        // server's Y lands on the Z axis.
        Assert.Equal(new Vector3(2.5f, 0, -1f), spawned.transform.position);
    }

    [Fact]
    public void MissionEndsBeforePlayingQuitsWithMissionAlreadyEnded()
    {
        JoinHeld();
        // A MissionEnds arriving during the warm-up, before play has started.
        Deliver(new MissionEnds(true));
        EngineLoop.Step(0.1f);

        Assert.Equal(GameManager.GameStatus.None, GameManager.Instance.CurrentGameStatus);
        Assert.Equal("Default", Application.loadedLevelName);
        PopupController onScreen = Object.FindObjectOfType<PopupController>();
        Assert.Equal("mission_already_ended_title", ((StandardPopupDataModel)onScreen.sceneModel).title);
    }

    // The first death is answered with a revive, the second is left to time out.
    [Fact]
    public void ALocalDeathInMultiplayerAsksThenRevivesOrEndsLostOnTimeout()
    {
        JoinHeld();
        int battleEnergy = 0;
        // Records the battle energy carried by the revive request the client sends.
        server.On<ReviveSquadRequest>((client, request) => battleEnergy = request.BattleEnergy);
        bool? won = null;
        session.gameResponseProcessor.MissionEnded += result => won = result;
        var dead = new PlayerStatus { PlayerId = AppConfig.playerId, State = PlayerState.Dead };

        Deliver(dead);
        // The first death shows the squad-defeated popup, and its right action sends the revive.
        Assert.Equal("squad_defeated_title", Popup(0).title);
        Popup(0).rightAction();
        Assert.True(EngineLoop.RunUntil(() => battleEnergy == 1, 5f));
        Assert.Null(won);

        // The second death's popup is left alone; 16 steps of 1 let its timeout pass, and the
        // mission ends lost.
        Deliver(dead);
        EngineLoop.Run(16, 1f);
        Assert.False(won);
        Assert.True(GUIGameImp.Instance.missionCompleted);
    }

    [Fact]
    public void APauseAndResumeOfTheLocalPlayerAreRaisedOnceEach()
    {
        JoinHeld();
        var raised = new List<bool>();
        session.gameResponseProcessor.MissionPauseForPlayerInput += paused => raised.Add(paused);
        // Two Waiting and then two Playing statuses: the repeat of each state must not raise the
        // event again.
        foreach (PlayerState state in new[] { PlayerState.Waiting, PlayerState.Waiting, PlayerState.Playing, PlayerState.Playing })
            Deliver(new PlayerStatus { PlayerId = AppConfig.playerId, State = state });

        Assert.Equal(new[] { true, false }, raised);
    }
}
