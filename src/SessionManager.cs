using System;
using System.IO;
using System.Net.Http;
using TaltaDor.DataModel;
using TaltaDor.Game;
using TaltaDor.Lobby;
using TaltaDor.Matchmaking;
using TaltaDor.Profile;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

/// <summary>
/// The player's session with the game's servers, and what it has received from them. ConnectToLobby
/// joins the lobby as the player the settings name (signing in is the sign-in service's work, which
/// hands over the id and token); the lobby's answers come back through lobbyResponseProcessor.
/// </summary>
public class SessionManager : Singleton<SessionManager>
{
    // The data model currently loaded; null until it has arrived.
    public Model DataModel { get; set; }

    // The player's profile; null until the lobby has sent it.
    public Profile UserProfile { get; private set; }
    public string localPlayerName;
    public event Action<Profile> ProfileUpdated;

    // The match being joined: its game id, mission and join token.
    public MatchResult CurrGameTokenResponse { get; set; }
    public GameInfo CurrGameInfo { get; private set; }

    public ServerConnection LobbyServerConnection { get; private set; }
    public LobbyResponseProcessor lobbyResponseProcessor;
    public ServerClock LobbyServerTime { get; private set; }
    public SkillRepository skillRepository;
    public SkinRepository skinRepository;

    // The mission server's connection, opened for a match, with its UDP side, its clock and its processor.
    public ServerConnection GameServerConnection { get; private set; }
    public UdpGameServerConnection UdpGameServerConnection { get; private set; }
    public ServerClock ServerTime { get; private set; }
    public GameResponseProcessor gameResponseProcessor;
    // The kind of game last asked for.
    public GameSessionType lastGameType;

    public void ConnectToLobby()
    {
        LobbyServerConnection = gameObject.AddComponent<ServerConnection>();
        lobbyResponseProcessor = new LobbyResponseProcessor(this, LobbyServerConnection);
        LobbyServerConnection.processor = lobbyResponseProcessor;
        skillRepository = new SkillRepository(LobbyServerConnection, lobbyResponseProcessor);
        skinRepository = new SkinRepository(LobbyServerConnection, lobbyResponseProcessor);
        LobbyServerTime = gameObject.AddComponent<ServerClock>();
        LobbyServerTime.connection = LobbyServerConnection;
        LobbyServerConnection.Connect(AppConfig.serverHost, AppConfig.serverPort);
        lobbyResponseProcessor.RequestJoinLobby(AppConfig.playerId, CurrentStoreType(), AppConfig.signInToken);
    }

    // The lobby judges the sign-in: once it lets the player in, the clock starts and the profile is asked for.
    public void ReceivedJoinLobbyResponse(JoinLobbyResponse response)
    {
        if (!response.Success)
        {
            Log.Error("The lobby refused player {0}", AppConfig.playerId);
            return;
        }
        Log.Info("Joined the lobby as player {0}", AppConfig.playerId);
        LobbyServerTime.StartHeartbeat();
        lobbyResponseProcessor.RequestPlayerProfile((int)AppConfig.playerId);
    }

    // Downloads and reads the data model on the game's work queue, then sets it on the main thread.
    public void DownloadDataModel(string url)
    {
        GameQueue.Do(() =>
        {
            byte[] file;
            using (var http = new HttpClient())
                file = http.GetByteArrayAsync(url).Result;
            var stream = new MemoryStream(file);
            var model = new Model();
            model.Read(new TBinaryProtocol(new TStreamTransport(stream, stream)));
            Log.Info("Data model read: {0} bytes", file.Length);
            return model;
        }, response =>
        {
            var model = response.result as Model;
            if (model == null)
            {
                Log.Error("No data model from {0}", url);
                return;
            }
            model.Decorate();
            DataModel = model;
        });
    }

    public void SetProfile(Profile profile)
    {
        UserProfile = profile;
        localPlayerName = profile.GamerTag;
        Log.Info("Player: {0}", localPlayerName);
        CallProfileUpdated(true);
    }

    // Tells the listeners that the profile has changed, unless notify is false.
    public void CallProfileUpdated(bool notify)
    {
        if (notify && ProfileUpdated != null)
            ProfileUpdated(UserProfile);
    }

    // The profile as SaveProfile last copied it: as it was before the latest rewards.
    private Profile cachedProfile;

    // Copies the profile as it is now, before a request whose rewards change it.
    public void SaveProfile()
    {
        var stream = new MemoryStream();
        var protocol = new TBinaryProtocol(new TStreamTransport(stream, stream));
        UserProfile.Write(protocol);
        stream.Position = 0;
        cachedProfile = new Profile();
        cachedProfile.Read(protocol);
    }

    public Profile GetCachedProfile()
    {
        return cachedProfile;
    }

    // Opens a connection for the match in CurrGameTokenResponse, closing the one before.
    public void ConnectToMissionServer()
    {
        Log.Info("Joining game {0} of mission {1}", CurrGameTokenResponse.GameId, CurrGameTokenResponse.MissionId);
        RequestQuitGame();
        GameServerConnection = gameObject.AddComponent<ServerConnection>();
        UdpGameServerConnection = new UdpGameServerConnection(GameServerConnection, AppConfig.serverHost);
        ServerTime = gameObject.AddComponent<ServerClock>();
        ServerTime.connection = GameServerConnection;
        gameResponseProcessor = new GameResponseProcessor(this, GameServerConnection);
        GameServerConnection.processor = gameResponseProcessor;
        GameServerConnection.Connect(AppConfig.serverHost, AppConfig.serverPort);
        gameResponseProcessor.RequestJoinGame();
    }

    // Leaves the mission server: its connection, clock and UDP side end.
    public void RequestQuitGame()
    {
        if (GameServerConnection == null)
            return;
        Log.Info("Leaving the mission server");
        Destroy(GameServerConnection);
        Destroy(ServerTime);
        UdpGameServerConnection.Close();
    }

    public void UpdateGameInfo(GameInfo info)
    {
        CurrGameInfo = info;
    }

    // The store the lobby is told about; a session outside a store build reports the editor's.
    private static StoreType CurrentStoreType()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android: return StoreType.Google;
            case RuntimePlatform.IPhonePlayer: return StoreType.Apple;
            default: return StoreType.Unity_Editor;
        }
    }
}
