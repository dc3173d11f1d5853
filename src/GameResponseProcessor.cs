/*
 * Routes server messages from the game, UDP handshake, clock and matchmaking modules to handlers
 * registered in the constructor, and turns each one into calls on the session manager, the
 * GameManager singleton, the EntityManager or the game GUI. Join, revive, spectate and resume
 * requests go out through the server connection, and their replies come back through the same
 * handler table. Snapshots create or update entities. Event lists go to the entity they name or,
 * when no such entity exists, to a second table keyed by event type that handles spawns. Status
 * updates for the local player drive a pause event and a death prompt, whose answer leads to a
 * revive, spectate or quit path. A mission end reports analytics, asks the server to quit and
 * shows the results screen.
 */
using System;
using BridaFen;
using TaltaDor;
using TaltaDor.Game;
using TaltaDor.UdpHandshake;
using TaltaDor.Clock;
using TaltaDor.Login;
using TaltaDor.Matchmaking;
using UnityEngine;
using MessageType = TaltaDor.Game.MessageType;

/***************************************
 *
 * GameResponseProcessor
 *
 * This class handles the setup of the
 * Game module message handlers.
 *
 **************************************/
public class GameResponseProcessor : ResponseProcessor
{
    public delegate void MissionPauseForPlayerInputDelegate( bool isPaused );
    /// <summary>
    /// Starts with an empty handler so HandlePlayerStatus can raise it without a null check, even
    /// when nothing has subscribed.
    /// </summary>
    public event MissionPauseForPlayerInputDelegate MissionPauseForPlayerInput = ( isPaused ) => {};
    public delegate void WaveAnnounceDelegate( WaveAnnounce status );
    /// <summary>
    /// Also starts with an empty handler. It is raised only when a WaveMessageController exists in
    /// the scene, so subscribers see the same waves as that controller.
    /// </summary>
    public event WaveAnnounceDelegate WaveAnnounce = ( status ) => {};
    
    private SessionManager sessionMgr;
    private ServerConnection serverConnection;
    /// <summary>
    /// Tracks the last pause state raised, so MissionPauseForPlayerInput fires only on a change
    /// between Waiting and Playing and never twice in a row with the same value.
    /// </summary>
    private bool isMissionPaused = false;

    /// <summary>
    /// A second-level table keyed by event type. It is consulted only for events whose entity id
    /// has no live entity, and the constructor registers a handler for Spawn alone.
    /// </summary>
    private ServerEventProcessor _eventProcessor = new ServerEventProcessor();

    /***************************************
     *
     * Constructor
     *
     **************************************/
    public GameResponseProcessor( SessionManager _sessionMgr, ServerConnection _serverConnection )
    {
        sessionMgr = _sessionMgr;
        serverConnection = _serverConnection;

        int moduleId = GameConstants.moduleId;

        // Handlers are keyed by module id plus message type, so the same type number in another
        // module (UDP handshake, clock, matchmaking) reaches a different handler.
        AddHandler( moduleId, MessageType.GameInfo, HandleGameInfo );
        AddHandler( moduleId, MessageType.JoinGameResponse, HandleJoinGameResponse );
        AddHandler( moduleId, MessageType.Snapshot, HandleWorldSnapshot );
        AddHandler( moduleId, MessageType.EventList, HandleEventList );
        AddHandler( moduleId, MessageType.MissionEnds, HandleMissionEnds );
        AddHandler( moduleId, MessageType.PlayerStatus, HandlePlayerStatus );
        AddHandler( moduleId, MessageType.ReviveSquadResponse, HandleReviveSquad );
        AddHandler( moduleId, MessageType.SpectateGameResponse, HandleSpectate );
        AddHandler( moduleId, MessageType.ArenaReadyResponse, HandleArenaReady );
        AddHandler( moduleId, MessageType.WarmUpStarted, HandleWarmUpStarted );
        AddHandler( moduleId, MessageType.WarmUpEnded, HandleWarmUpEnded );
        AddHandler( moduleId, MessageType.WaveAnnounce, HandleWaveAnnounce );
        AddHandler( moduleId, MessageType.MissionPause, HandleMissionPause );
        
        // Handshake replies go straight to the session manager's UDP connection, so
        // UdpGameServerConnection must already exist when this processor is built. The handshake
        // itself is started by HandleJoinGameResponse.
        AddHandler( UdpHandshakeConstants.moduleId, TaltaDor.UdpHandshake.MessageType.UdpHello, sessionMgr.UdpGameServerConnection.HandleUdpHello );
        AddHandler( UdpHandshakeConstants.moduleId, TaltaDor.UdpHandshake.MessageType.UdpFail, sessionMgr.UdpGameServerConnection.HandleUdpFail );
        AddHandler( UdpHandshakeConstants.moduleId, TaltaDor.UdpHandshake.MessageType.UdpReceived, sessionMgr.UdpGameServerConnection.HandleUdpReceived );

        // Clock
        int clockModuleId = ClockConstants.moduleId;
        // Heartbeat replies only start arriving after a successful join, because that is where
        // ServerTime.StartHeartbeat is called.
        AddHandler(clockModuleId, TaltaDor.Clock.MessageType.HeartbeatResponse, HandleHeartbeatResponse);

        // Matchmaker module handlers.
        int matchmakingModuleId = MatchmakingConstants.moduleId;
        AddHandler(matchmakingModuleId, TaltaDor.Matchmaking.MessageType.MatchResult, HandleMatchResult);

        // Spawn is registered here because a spawn event names an entity that the EntityManager
        // does not know yet, so HandleEventList cannot route it to an entity.
        _eventProcessor.AddHandler(TaltaDor.Game.EventType.Spawn, HandleSpawnEvent);
    }

    /***************************************
     *
     * event MissionEnded
     *
     * Event sent when the player's current
     * mission ends.
     *
     **************************************/
    public delegate void MissionEndedDelegate( bool didWin );
    /// <summary>
    /// Unlike the events above, this one has no default handler, so each place that raises it
    /// checks for null first. It carries the server's Success flag or, after a death-prompt
    /// timeout, false.
    /// </summary>
    public event MissionEndedDelegate MissionEnded;

    /***************************************
     *
     * HandleGameInfo
     *
     **************************************/
    private void HandleGameInfo( MessageRegistry.Message m )
    {
        // The `as` cast gives null when the body is not a GameInfo, and that value is passed on
        // unchanged.
        GameInfo gameInfo = m.body as GameInfo;

        sessionMgr.UpdateGameInfo( gameInfo );
    }

    /***************************************
     *
     * HandleJoinGameResponse
     *
     **************************************/
    private void HandleJoinGameResponse( MessageRegistry.Message m )
    {
        JoinGameResponse joinGameResponse = m.body as JoinGameResponse;
        // On a failed join the game is quit locally, scene history is cleared, and the
        // connection-lost popup is built as a deferred action. The popup is shown only once the
        // push to the default scene has run.
        if ( joinGameResponse.Success == false )
        {
		    Singleton<GameManager>.Instance.QuitGame();
            Action action = delegate {
                PopupManager.Show(Modals.One("game_connection_lost", delegate() {
                    Log.Warning("Couldn't join game, device went to sleep?");
                }));
            };
            SceneTransitionManager.ClearHistory();
            SceneHelper.PushToSceneAndDo(SceneRegistry.Scene.Default, action);

            return;
        }

        // From here the success path runs in order: heartbeat, GameManager notification, then the
        // UDP handshake. The UdpHello, UdpFail and UdpReceived replies come back through the
        // handlers registered in the constructor.
        Log.Debug("MV2 Game - GameResponseProcessor Got HandleJoinGameResponse: " + joinGameResponse );

        sessionMgr.ServerTime.StartHeartbeat();
        Singleton<GameManager>.Instance.JoinedGame();

        sessionMgr.UdpGameServerConnection.StartUdpHandshake();
    }

    /***************************************
     *
     * HandleArenaReady
     *
     **************************************/
    private void HandleArenaReady( MessageRegistry.Message m )
    {
        // The reply is only logged; nothing else reacts to it here.
        ArenaReadyResponse response = m.body as ArenaReadyResponse;

        Log.Debug("MV2 Game - GameResponseProcessor Got HandleArenaReady: " + response );
    }

    /***************************************
     *
     * HandleWarmUpStarted
     *
     **************************************/
    private void HandleWarmUpStarted( MessageRegistry.Message m )
    {
        Log.Debug( "MV2 Game - GameResponseProcessor Got WarmUpStarted" );
        // Forwards the warm-up start to GameManager, which owns the status that the snapshot and
        // event handlers later compare with WarmupEnded.
        Singleton<GameManager>.Instance.WarmupStarted();
    }

    /***************************************
     *
     * HandleWarmUpEnded
     *
     **************************************/
    private void HandleWarmUpEnded( MessageRegistry.Message m )
    {
        Log.Debug( "MV2 Game - GameResponseProcessor Got WarmUpEnded" );
        // Forwards the warm-up end to GameManager.
        Singleton<GameManager>.Instance.WarmupEnded();
    }

    /***************************************
     *
     * HandleWorldSnapshot
     *
     **************************************/
    private void HandleWorldSnapshot( MessageRegistry.Message m )
    {
        Snapshot snapshotBodyPayload = m.body as Snapshot;
        
        // A body that is not a Snapshot fails this assertion, and the loop below would then
        // dereference null.
        Assert.True( snapshotBodyPayload != null, "Snapshot message is invalid" );

        // HandleEventList runs the same check, so either message type can trigger StartGame when
        // the game is still in WarmupEnded.
        if( Singleton<GameManager>.Instance.CurrentGameStatus == GameManager.GameStatus.WarmupEnded )
        {
            // we missed the big message typically when joining a server.  Call this at end of warmup instead
            Singleton<GameManager>.Instance.StartGame();
        }

        EntityManager entityManager = EntityManager.Instance;
        // Each entity in the snapshot is looked up by id. An unknown id is created first, so a
        // snapshot can introduce entities as well as update them.
        foreach(Entity entity in snapshotBodyPayload.Entities)
        {
            IntentEntity intentEntity = entityManager.GetEntity( entity.Id );
            if( intentEntity == null )
            {
                intentEntity = entityManager.CreateEntity( entity ).GetComponent<IntentEntity>();
            }

            //assets may not be loaded here, handling that.
            if (intentEntity)
                intentEntity.OnWorldSnapShot(entity);
        }
    }

    /***************************************
     *
     * HandleEventList
     *
     * Because snapshot is sent every second, but events are frequently
     * sent between snapshots.  Therefore, don't care "who" gets the 
     * event first.  If there is "no" special handling for the event, 
     * then send it off to the entity-responder and call it a day.
     *
     **************************************/
    private void HandleEventList( MessageRegistry.Message m )
    {
        EventList eventListbodyPayload = m.body as EventList;
        Assert.True( eventListbodyPayload != null, string.Format( "EventList payload is invalid: {0}", m.body ) );

        System.Collections.Generic.List<TaltaDor.Game.Event> events = eventListbodyPayload.Events;
        Assert.True( events != null, string.Format( "EventList message has null event list: {0}", eventListbodyPayload ) );

        if( Singleton<GameManager>.Instance.CurrentGameStatus == GameManager.GameStatus.WarmupEnded )
        {
            // we missed the big message typically when joining a server.  Call this at end of warmup instead
            Singleton<GameManager>.Instance.StartGame();
        }

        // A sequence (wishful thinking) number here implies that the server treats this list of events as "one."
        // In other words, if some action should happen 100%, 0% or atomically, disregarding individual events, use this number downstream.
        SequenceNumber sequenceNumber = null;
        // The sequence number is taken only when the optional field was set. It is stamped with
        // Time.time at receipt, and that single object is shared by every event in this list.
        if( eventListbodyPayload.__isset.sequenceNumber )
        {
            sequenceNumber = eventListbodyPayload.SequenceNumber;
            sequenceNumber.receivedTimestamp = Time.time;
        }

        if(events != null && EntityManager.Instance != null)
        {
            // Routing order is: the live entity first, then a type handler, otherwise a warning.
            // For example, a Spawn for an unknown id goes to HandleSpawnEvent, while a Spawn for
            // an id that already exists goes to that entity's HandleEvent instead.
            foreach( TaltaDor.Game.Event e in events )
            {
                IntentEntity entity = EntityManager.Instance.GetEntity( e.EntityId ); // Entity doest always needed to exist for events.

                if(entity != null)
                    entity.HandleEvent( e, sequenceNumber ); // Optionally attach sequence number.

                else if( _eventProcessor.HasHandler( e.Type ) )
                    _eventProcessor.GetHandler( e.Type )( e );

                else
                    Log.Warning("{0} got unhandled event: {1} (entity={2})", this.GetType().Name, e, entity == null ? "null" : entity.name);
            }
        }
    }

    /***************************************
     *
     * HandleHeartbeatResponse
     *
     **************************************/
    public void HandleHeartbeatResponse( MessageRegistry.Message m )
    {
        // The whole message is passed on, and ServerTime does the decoding and latency
        // bookkeeping.
        sessionMgr.ServerTime.HandleHeartbeatResponse( m );
    }
    
    /***************************************
     *
     * HandlePlayerStatus
     *
     **************************************/
    private void HandlePlayerStatus( MessageRegistry.Message m )
    {
        PlayerStatus playerStatus = m.body as PlayerStatus;
        Assert.True( playerStatus != null, string.Format( "PlayerStatus message payload is invalid: {0}", m.body ) );

        // The assertion reports a bad payload, and this guard keeps a null payload from going any
        // further.
        if( playerStatus != null )
        {
            // Every player's status is recorded before the filter below, so other squad members'
            // states still reach GameManager.
            Singleton<GameManager>.Instance.AddPlayerStatus( playerStatus );

            // Only the local player's own status drives the death prompt and the pause event.
            if( playerStatus.PlayerId != sessionMgr.UserProfile.PlayerId )
                return;

            if( playerStatus.State == PlayerState.Dead )
            {
                // The death prompt is offered only outside PvP and outside story mode. This check
                // reads the SessionManager singleton rather than the sessionMgr field.
                if( Singleton<GameManager>.Instance.IsPvpGame == false && Singleton<SessionManager>.Instance.lastGameType != GameSessionType.StoryMode )
                {
                    // The GUI returns a future, and its answer is handled later in
                    // HandleSquadDeathChoice, not here.
                    Future<GUIGameInterface.LocalPlayerAnswer> future = GUIGameImp.Instance.LocalPlayerDied(15.0f, 15.0f);
                    future.SetDoneProc(this.HandleSquadDeathChoice);
                }
            }
            else if( playerStatus.State == PlayerState.Waiting )
            {
                // A Dead state leaves the flag alone. For example, the sequence Waiting, Dead,
                // Playing raises the event with true and then with false, once each.
                if( isMissionPaused == false )
                {
                    isMissionPaused = true;
                    MissionPauseForPlayerInput( isMissionPaused );
                }
            }
            else if( playerStatus.State == PlayerState.Playing )
            {
                if( isMissionPaused == true )
                {
                    isMissionPaused = false;
                    MissionPauseForPlayerInput( isMissionPaused );
                }
            }
        }
    }

    /***************************************
     *
     * HandleMissionPause
     *
     **************************************/
    private void HandleMissionPause( MessageRegistry.Message m )
    {
        MissionPause missionPauseMessage = m.body as MissionPause;
        Assert.True( missionPauseMessage != null, string.Format( "MissionPause message payload is invalid: {0}", m.body ) );

        // This is the server-wide mission pause, passed to GameManager. It is separate from the
        // per-player MissionPauseForPlayerInput event above.
        Singleton<GameManager>.Instance.OnMissionPaused( missionPauseMessage.Paused );
    }

    /***************************************
     *
     * HandleWaveAnnounce
     *
     **************************************/
    private void HandleWaveAnnounce( MessageRegistry.Message m )
    {
        WaveAnnounce waveAnnouceMessage = m.body as WaveAnnounce;
        Assert.True( waveAnnouceMessage != null, string.Format( "WaveAnnounce message payload is invalid: {0}", m.body ) );

        // The controller is found per scene. If the message arrives before that scene has one, the
        // wave is dropped for subscribers too, not only for the controller.
        WaveMessageController waveMessageController = PerSceneSingleton<WaveMessageController>.FindInstance();
        if( waveMessageController == null )
        {
            Log.Warning( "Dropping WaveAnnouce message because there is no WaveMessageController yet." );
            return;
        }

        // Subscribers are notified before the controller shows the announcement.
        WaveAnnounce( waveAnnouceMessage );

        waveMessageController.OnWaveAnnounce( waveAnnouceMessage );
    }

    /***************************************
     *
     * HandleSquadDeathChoice
     *
     **************************************/
    private void HandleSquadDeathChoice( Future<GUIGameInterface.LocalPlayerAnswer> result )
    {
        // Observe asks the server to spectate. Quit moves to the default scene. Timeout ends the
        // mission locally. Every other answer is treated as a revive choice.
        switch (result.value)
        {
            case GUIGameInterface.LocalPlayerAnswer.Observe:
                //observe
                Log.Debug("Spectate choice");
                RequestSpectate();
                break;

            case GUIGameInterface.LocalPlayerAnswer.Quit:
                Log.Debug("Quit choice");
                SceneHelper.PushToScene(SceneRegistry.Scene.Default);
                break;

            case GUIGameInterface.LocalPlayerAnswer.Timeout:
		        // If the game already reached Complete (for example, a real MissionEnds arrived
		        // first), a late timeout does nothing, so the results screen is not shown twice.
		        if( Singleton<GameManager>.Instance.CurrentGameStatus == GameManager.GameStatus.Complete )
                {
			        return;
                }

                Log.Debug("Choice timeout");
                sessionMgr.RequestQuitGame();
                GUIGameImp gui = GUIGameImp.Instance;
		        if (gui != null)
		        {
			        // This is a locally built losing result with empty reward and damage maps, so
			        // the results screen can render a loss without any server data.
			        MissionEnds m = new MissionEnds( false );
			        m.MissionRewards = new System.Collections.Generic.Dictionary<long, Rewards>();
			        m.DamageDone = new System.Collections.Generic.Dictionary<long, int>();
			        m.SkillDamageDone = new System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<string, int>>();
			        m.AutoDamageDone = new System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<string, int>>();

			        gui.ShowGameComplete( m );

			        if( MissionEnded != null )
			        {
				        MissionEnded( false );
			        }
		        }
                else
                {
                    // Without a game GUI, a failure popup is shown instead, and closing it pops
                    // back to the default scene.
                    PopupManager.Show(Modals.One("mission_failure_title", "mission_failure_message", "default_ok_label", delegate() {
                        SceneHelper.PopToScene(SceneRegistry.Scene.Default);
                    }));
                }

                break;

            default:
                Log.Debug("Revive with BE choice {0}", result.value.ToString());
                // This covers any answer other than Observe, Quit and Timeout, including Revive2BE
                // and Revive3BE.
                ReviveWithBattleEnergy(result.value);
                break;
        }
    }

    /***************************************
     *
     * ReviveWithBattleEnergy
     *
     **************************************/
    private void ReviveWithBattleEnergy(GUIGameInterface.LocalPlayerAnswer beChoice)
    {
        // Starts at 1, so any answer other than the two below revives with 1. For example,
        // Revive3BE gives SquadReviveEvent(3) and then RequestRevive(3).
        int BEAmount = 1;

        switch (beChoice)
        {
            case GUIGameInterface.LocalPlayerAnswer.Revive2BE:
                BEAmount = 2;
                break;

            case GUIGameInterface.LocalPlayerAnswer.Revive3BE:
                BEAmount = 3;
                break;
        }

        // Analytics is reported when the revive is requested, before the server has answered.
        Singleton<AnalyticsReporting>.Instance.SquadReviveEvent(BEAmount);

        Log.Debug("Reviving with {0} BE", BEAmount);
        RequestRevive(BEAmount);
    }

    /***************************************
     *
     * HandleReviveSquad
     *
     **************************************/
    private void HandleReviveSquad( MessageRegistry.Message m )
    {
        Log.Debug("Server says: Revive the squad!");
        ReviveSquadResponse reviveResponseMessage = m.body as ReviveSquadResponse;
        // Only a successful reply resumes play through the GUI. A failed reply, or a body of
        // another type, is only logged.
        if (reviveResponseMessage != null && reviveResponseMessage.Success)
        {
            GUIGameImp.Instance.BeginPlay();
        }
    }

    /***************************************
     *
     * HandleSpectate
     *
     **************************************/
    private void HandleSpectate( MessageRegistry.Message m )
    {
        // The spectate reply is only logged.
        Log.Debug("Server says: Spectate!");
    }

    /***************************************
     *
     * HandleMissionEnds
     *
     **************************************/
    private void HandleMissionEnds( MessageRegistry.Message m )
    {
        Log.Debug( "MV2 Game - GameResponseProcessor Got MissionEnds" );

        MissionEnds missionEnds = m.body as MissionEnds;

        // Analytics are reported only for EventMultiplayer and StoryMode. Other game types send no
        // end event.
        switch( Singleton<SessionManager>.Instance.lastGameType )
        {
            case GameSessionType.EventMultiplayer:
                Singleton<AnalyticsReporting>.Instance.LevelEndEvent(missionEnds);
                break;
            case GameSessionType.StoryMode:
                Singleton<AnalyticsReporting>.Instance.StoryEndEvent(missionEnds);
                break;
        }

        // The quit request is sent before the status check, so both the early path and the normal
        // path leave the server game.
        sessionMgr.RequestQuitGame();

		// This compares enum order, so any status declared before Playing counts as "not yet
		// playing". In that case the player is sent to the default scene with a popup whose
		// callback does nothing.
		if( Singleton<GameManager>.Instance.CurrentGameStatus < GameManager.GameStatus.Playing )
		{
			Log.Warning( "Mission ended before player reached GameStatus.Playing!" );
			Singleton<GameManager>.Instance.QuitGame();
			SceneHelper.PopToScene( SceneRegistry.Scene.Default );
			PopupManager.Show( Modals.One( "mission_already_ended", () => { return; } ));
			return;
		}

        GUIGameImp gui = GUIGameImp.Instance;
        Assert.True(gui != null, string.Format( "No GUIGameInterface instance!" ));
        if( gui != null )
        {
            Assert.True( missionEnds != null, string.Format( "MissionEnds message is not valid." ));

            // GameManager is marked complete before the results are shown. That is the Complete
            // status a later death-prompt timeout checks so it can do nothing.
            Singleton<GameManager>.Instance.MissionComplete();
            gui.ShowGameComplete( missionEnds );

            if( MissionEnded != null )
            {
                MissionEnded( missionEnds.Success );
            }
        }
    }

    /***************************************
     *
     * HandleSpawnEvent
     *
     **************************************/
    private void HandleSpawnEvent( TaltaDor.Game.Event e )
    {
        // This runs only through _eventProcessor, for Spawn events whose id has no live entity, so
        // the type check normally holds.
        Assert.True( e.Type == TaltaDor.Game.EventType.Spawn, string.Format( "{0} tried to handle Spawn event, but the event is {1}", this.GetType().Name, e ) );

        if( e.Type == TaltaDor.Game.EventType.Spawn )
        {
            GameObject spawnObject = EntityManager.Instance.CreateEntity( e.EntityId, e.SkinId, e.OwnerId, e.Stamina, e.MaxStamina );
            // The event carries packed X and Y values that NetworkStreamUtils turns into a world
            // position for the new object.
            spawnObject.transform.position = NetworkStreamUtils.DecodeWorldPosition( e.Position.X, e.Position.Y );
        }
    }

    /***************************************
     *
     * RequestJoinGame
     *
     **************************************/
    public void RequestJoinGame()
    {
        // The game id and token come from the current game token response, which must be set
        // before this is called. The reply is handled by HandleJoinGameResponse.
        Log.Debug( "Attempting to join game " + sessionMgr.CurrGameTokenResponse.GameId );
        JoinGameRequest joinGameRequest = new JoinGameRequest();

        joinGameRequest.PlayerId = sessionMgr.UserProfile.PlayerId;
        joinGameRequest.GameId = sessionMgr.CurrGameTokenResponse.GameId;
        joinGameRequest.Token = sessionMgr.CurrGameTokenResponse.Token;

        serverConnection.SendServerMessageAsync( joinGameRequest );
    }

    /***************************************
     *
     * RequestRevive
     *
     **************************************/
    public void RequestRevive(int beAmount)
    {
        Log.Debug("Sending revive request using {0} BE", beAmount);
        ReviveSquadRequest reviveSquadRequest = new ReviveSquadRequest();
        // The amount is narrowed to short for the request field. Callers here pass only 1, 2 or 3,
        // and the reply arrives in HandleReviveSquad.
        reviveSquadRequest.BattleEnergy = (short)beAmount;

        serverConnection.SendServerMessageAsync(reviveSquadRequest);
    }

    /***************************************
     *
     * RequestSpectate
     *
     **************************************/
    public void RequestSpectate()
    {
        Log.Debug( "Sending spectate request" ); 
        SpectateGameRequest spectateGameRequest = new SpectateGameRequest();

        // The request carries no fields, and its reply is only logged by HandleSpectate.
        serverConnection.SendServerMessageAsync(spectateGameRequest);
    }

    /***************************************
     *
     * RequestMissionResume
     *
     **************************************/
    public void RequestMissionResume()
    {
        PlayerResumeRequest resumeGameRequest = new PlayerResumeRequest();

        // Sends a PlayerResumeRequest with no fields set.
        serverConnection.SendServerMessageAsync( resumeGameRequest );
    }

    /// <summary>
    /// The body is cast with `as`, so a message of another type reaches GameManager as null.
    /// </summary>
    private void HandleMatchResult(MessageRegistry.Message m)
    {
        Singleton<GameManager>.Instance.ReceivedBotSquads(m.body as MatchResult);
    }
}
