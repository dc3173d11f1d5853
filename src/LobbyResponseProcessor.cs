/*
 * Registers handlers for server messages from the data model, lobby, profile, matchmaking, game,
 * clock and story mode modules, and sends the matching requests through ServerConnection without
 * waiting. Each handler casts the message body to the type it expects and passes the data into the
 * shared SessionManager, records values with MajorErrorManager, or pops back to the default scene.
 * Profile, currency and character handlers change sessionMgr.UserProfile and then call
 * CallProfileUpdated(true), while squad changes go to OnSquadChanged listeners. On a failed
 * response, most handlers log and return without touching session state.
 */
using UnityEngine;

using TaltaDor.DataModel;
using TaltaDor.Lobby;
using TaltaDor.Profile;
using TaltaDor.Matchmaking;
using TaltaDor.Game;
using TaltaDor.StoryMode;
using TaltaDor.Clock;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Handle Lobby messages
/// </summary>
public class LobbyResponseProcessor : ResponseProcessor
{
    private SessionManager sessionMgr;
    private ServerConnection serverConnection;

    /// <summary>
    /// Starts with an empty delegate, so the event can be raised without a null check even when no
    /// one has subscribed.
    /// </summary>
    public event Action<List<string>> OnSquadChanged = delegate { };

    public LobbyResponseProcessor( SessionManager _sessionMgr, ServerConnection _serverConnection )
    {
        sessionMgr = _sessionMgr;
        serverConnection = _serverConnection;

        // Each handler is keyed by a module id and a message type from that module's own enum, so
        // each module's type values are looked up separately.
        AddHandler<TaltaDor.DataModel.MessageType>( DataModelConstants.moduleId, TaltaDor.DataModel.MessageType.AnnounceDataModel, HandleAnnounceDataModel );
        AddHandler<TaltaDor.Lobby.MessageType>( LobbyConstants.moduleId, TaltaDor.Lobby.MessageType.JoinLobbyResponse, HandleJoinLobbyResponse );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.ProfileSubscriptionResponse, HandleGetProfileResponse );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.Profile, HandleUpdateProfile );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.CurrencyValue, HandleCurrencyValue );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.UpdateCharacterResponse, HandleUpdateCharacter );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.SetSquadResponse, HandleSetSquad );
        AddHandler<TaltaDor.Matchmaking.MessageType>( MatchmakingConstants.moduleId, TaltaDor.Matchmaking.MessageType.MatchmakingResponse, HandleMatchmakingResponse );
        AddHandler<TaltaDor.Matchmaking.MessageType>( MatchmakingConstants.moduleId, TaltaDor.Matchmaking.MessageType.MatchResult, HandleMatchResult );
        AddHandler<TaltaDor.Game.MessageType>( GameConstants.moduleId, TaltaDor.Game.MessageType.GameInfo, HandleGameInfo );
        AddHandler<TaltaDor.Clock.MessageType>( ClockConstants.moduleId, TaltaDor.Clock.MessageType.HeartbeatResponse, HandleHeartbeatResponse );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.UpdateSquadResponse, HandleUpdateSquadResponse );
        AddHandler<TaltaDor.Profile.MessageType>( ProfileConstants.moduleId, TaltaDor.Profile.MessageType.PurchaseCharacterSkillLevelResponse, HandlePurchaseSkillResponse );
        AddHandler<TaltaDor.StoryMode.MessageType>( StoryModeConstants.moduleId, TaltaDor.StoryMode.MessageType.StartStoryMissionResponse, HandleStoryMissionResponse );
    }

    private void HandleAnnounceDataModel(MessageRegistry.Message m)
    {
        AnnounceDataModel announce = m.body as AnnounceDataModel;
        Log.Warning("MV2 Startup - DataModel announce received: " + announce.Url);
        // These values go into MajorErrorManager's shared data under StartupManager keys, next to
        // the gamer tag and division values set when the profile arrives.
        MajorErrorManager.SetValue(StartupManager.SharedDataKey.DataModelUrl, announce.Url);
        MajorErrorManager.SetValue(StartupManager.SharedDataKey.ServerVersion, announce.ServerVersion);
        // The data model download starts first. The strings are then fetched from the same folder
        // by removing the file name, so a URL ending in ".../v/data_model.bin" becomes ".../v/".
        sessionMgr.DownloadDataModel(announce.Url);
        // Let’s try to download the strings from the CDN into the default language
        Singleton<TranslateManager>.Instance.DownloadStringsFromCDN(
            announce.Url.Replace("data_model.bin", string.Empty));
    }

    private void HandleJoinLobbyResponse(MessageRegistry.Message m)
    {
        JoinLobbyResponse response = m.body as JoinLobbyResponse;
        sessionMgr.ReceivedJoinLobbyResponse(response);
    }

    private void HandleGetProfileResponse(MessageRegistry.Message m)
    {
        ProfileSubscriptionResponse response = m.body as ProfileSubscriptionResponse;
        // On failure nothing is stored, so the session keeps whatever profile it had before.
        if (!response.Success)
        {
            Log.Error( "Failed Profile.GetProfileRequest" );
            return;
        }
        Log.Debug("MV2 Startup -  UserProfile received: " + response.Profile.ToString());
        sessionMgr.SetProfile( response.Profile );

        // The name is read back from the session only after SetProfile. It is then recorded as
        // both the crash-report user name and the gamer tag.
        string playerName = sessionMgr.localPlayerName;
        CrittercismManager.SetUsername( playerName );

        MajorErrorManager.SetValue(StartupManager.SharedDataKey.GamerTag, playerName);
        // Season, tier and division are written only when DivisionInfo is present. Without it, any
        // values stored earlier are left unchanged.
        if (response.Profile.DivisionInfo != null)
        {
            MajorErrorManager.SetValue(StartupManager.SharedDataKey.SeasonId, response.Profile.DivisionInfo.SeasonId);
            MajorErrorManager.SetValue(StartupManager.SharedDataKey.TierId, response.Profile.DivisionInfo.TierId);
            MajorErrorManager.SetValue(StartupManager.SharedDataKey.DivisionId, response.Profile.DivisionInfo.DivisionId);
        }
    }

    private void HandleUpdateProfile( MessageRegistry.Message m )
    {
        TaltaDor.Profile.Profile profile = m.body as TaltaDor.Profile.Profile;
        Log.Debug("MV2 Updated UserProfile received: " + profile.ToString());
        sessionMgr.SetProfile( profile );
    }

    private void HandleCurrencyValue( MessageRegistry.Message m )
    {
        CurrencyValue cv = m.body as CurrencyValue;
        Log.Warning("Lobby received currency value: " + cv);
        // Stores the value under its currency id and replaces any earlier value for that id.
        // Listeners are then notified through CallProfileUpdated.
        sessionMgr.UserProfile.Currencies[cv.CurrencyId] = cv;
        sessionMgr.CallProfileUpdated( true );
    }

    private void HandleUpdateCharacter( MessageRegistry.Message m )
    {
        UpdateCharacterResponse response = m.body as UpdateCharacterResponse;
        if (!response.Success)
        {
            Log.Error("Failed Profile.UpdateCharacterResponse: {0}", response);
            return;
        }
        // Log-only summary: a character with more than two skills shows as "id-good", otherwise as
        // "id-null". For example, one with exactly two skills logs "null".
        Log.Warning("Lobby received character state updates: {0} ",
       string.Join(", ", response.Characters.ConvertAll(it => string.Format("{0}-{1}", it.CharacterId, it.Skills != null && it.Skills.Count > 2 ? "good" : "null")).ToArray())
       );

        foreach (CharacterState character in response.Characters)
        {
            // The stored characters are read again on each pass, so they include updates already
            // applied earlier in this loop.
            var userChars = sessionMgr.UserProfile.CharactersReadOnly;
            // An update that arrives with null or empty Stats takes the stats of the stored
            // character with the same id. If no such character exists, the update is applied with
            // its empty stats.
            if (character.Stats == null || character.Stats.Count == 0)
            {
                CharacterState userCharacter;
                if (userChars.TryGetValue(character.CharacterId, out userCharacter))
                {
                    character.Stats = userCharacter.Stats;
                }
            }

            sessionMgr.UserProfile.UpdateCharacter( character );
        }

        // Listeners are notified once, after every character in the response has been applied, not
        // once per character.
        sessionMgr.CallProfileUpdated( true );
    }

    private void HandleSetSquad( MessageRegistry.Message m )
    {
        SetSquadResponse response = m.body as SetSquadResponse;
        if ( !response.Success )
        {
            Log.Error( "Failed Profile.SetSquadResponse" );
            return;
        }

        // The whole squad is replaced with the server's list.
        sessionMgr.UserProfile.Squad = response.Squad;

        Log.Debug( "qqq Lobby received set squad response: {0}", response );

        // Listeners get a new list copied from the response, so changing it does not affect the
        // Squad now held in the profile.
        OnSquadChanged( new List<string>( response.Squad ) );
    }

    private void HandleMatchmakingResponse(MessageRegistry.Message m)
    {
        // A successful response needs no handling here. Only failure pops back to the default
        // scene.
        MatchmakingResponse response = m.body as MatchmakingResponse;
        if (!response.Success)
        {
            Log.Error("Failed Matchmaking MatchmakingRequest");

            // Pop out to the normal default scene as we couldn't get into the match
            SceneHelper.PopToScene(SceneRegistry.Scene.Default);
            return;
        }
    }

    private void HandleMatchResult(MessageRegistry.Message m)
    {
        MatchResult mr = m.body as MatchResult;
        if (!mr.Success)
        {
            Log.Error("Failed Matchmaking MatchmakingResult");

            // Pop out to the normal default scene as we couldn't get into the match
            SceneHelper.PopToScene(SceneRegistry.Scene.Default);
            return;
        }

        Log.Debug("MV2 Game - Received MatchResult, have current game ID {0}", 
            mr.GameId);
        
        // A MatchResult whose GameId equals the stored token's GameId is logged and ignored, so
        // ConnectToMissionServer is not called twice for the same game. Before the first result
        // the stored token is null, and the result is accepted.
        if( sessionMgr.CurrGameTokenResponse!=null &&
            sessionMgr.CurrGameTokenResponse.GameId == mr.GameId )
        {
            Log.Error("Received duplicate MatchResult for mission {0} (game ID: {1})", mr.MissionId, mr.GameId);
            return;
        }

        // This is a match that we haven't seen before, play it
        sessionMgr.CurrGameTokenResponse = mr;

        // The result is stored before connecting. That stored value is what the duplicate check
        // above compares later results against.
        sessionMgr.ConnectToMissionServer();
    }

    private void HandleStoryMissionResponse(MessageRegistry.Message m)
    {
        // Like HandleMatchmakingResponse, success is a no-op here, and failure leaves the scene
        // for the default one.
        StartStoryMissionResponse response = m.body as StartStoryMissionResponse;
        if (!response.Success)
        {
            Log.Error("Failed Matchmaking StartStoryMissionResponse");

            // Pop out to the normal default scene as we couldn't get into the match
            SceneHelper.PopToScene(SceneRegistry.Scene.Default);
            return;
        }
    }

    private void HandleGameInfo( MessageRegistry.Message m )
    {
        GameInfo info = m.body as GameInfo;
        // The GameInfo body is handed to the session without any success check.
        sessionMgr.UpdateGameInfo( info );
    }

    public void HandleHeartbeatResponse( MessageRegistry.Message m )
    {
        // Public, unlike the other handlers. It passes the whole message to the lobby server
        // clock.
        sessionMgr.LobbyServerTime.HandleHeartbeatResponse( m );
    }

    private void HandleUpdateSquadResponse( MessageRegistry.Message m )
    {
        UpdateSquadResponse response = m.body as UpdateSquadResponse;
        // A failure is only logged. Success leaves the profile unchanged here.
        if( !response.Success )
        {
            Log.Error( "UpdateSquadRequest return failure state." );
        }
    }

    private void HandlePurchaseSkillResponse( MessageRegistry.Message m )
    {
        PurchaseCharacterSkillLevelResponse response = m.body as PurchaseCharacterSkillLevelResponse;
        if( !response.Success )
        {
            Log.Error( "Failed Profile.UpdateCharacterResponse: {0}", response );
            return;
        }

        // Only on level up, so they'll all update the same
        Log.Warning( "Lobby received character state updates: {0}",
            response.Character.DebugStats() );

        // Replaces the one character returned by the purchase, then sends a single profile-updated
        // notification.
        sessionMgr.UserProfile.UpdateCharacter( response.Character );

        sessionMgr.CallProfileUpdated( true );
    }

    public void RequestJoinLobby( long playerId, StoreType storeType, string token )
    {
        Log.Debug("MV2 Startup - JoinLobbyRequest");
        // Sent asynchronously. The reply arrives later through HandleJoinLobbyResponse.
        JoinLobbyRequest joinLobby = new JoinLobbyRequest(playerId, storeType, token);
		serverConnection.SendServerMessageAsync(joinLobby);
    }

    public void RequestStoryMission( string missionId )
    {
        Log.Debug("MV2 Game - StartStoryMissionRequest " + missionId);
        // The game type is set on the session before the request goes out. If the request fails,
        // HandleStoryMissionResponse returns to the default scene.
        sessionMgr.lastGameType = GameSessionType.StoryMode;
        serverConnection.SendServerMessageAsync(new StartStoryMissionRequest { MissionId = missionId });
    }

    public void RequestMatchmaking( string missionId )
    {
        Log.Debug("MV2 Game - MatchmakingRequest " + missionId);
        // Marks the session as an event multiplayer game before sending. The reply is handled by
        // HandleMatchmakingResponse, then HandleMatchResult.
        sessionMgr.lastGameType = GameSessionType.EventMultiplayer;
        serverConnection.SendServerMessageAsync(new MatchmakingRequest { MissionId = missionId });
    }

    public void RequestPlayerProfile(int playerId)
    {
        Log.Debug("MV2 Startup - Requesting player profile " + playerId);
        // The reply is handled by HandleGetProfileResponse, which stores the profile and records
        // the player name and division values.
        ProfileSubscriptionRequest getProfile = new ProfileSubscriptionRequest();
        getProfile.PlayerId = playerId;
        serverConnection.SendServerMessageAsync(getProfile);
    }
}
