using System.Collections;
using System.Collections.Generic;
using TaltaDor.DataModel;
using TaltaDor.Game;
using TaltaDor.Matchmaking;
using UnityEngine;

/// <summary>
/// The mission being played: its status from the join to the end, its players' statuses and whether it is
/// paused. Once joined, it loads the mission's assets and tells the server that its arena is ready.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    // In the order a mission goes through them: every status before Playing is before the game.
    public enum GameStatus
    {
        None,
        Loading,
        ArenaReady,
        WarmupStarted,
        WarmupEnded,
        Playing,
        Complete
    }

    public delegate void MissionPausedDelegate(bool pause);
    public event MissionPausedDelegate MissionPaused;

    // The bots' squads of the match, once the server has sent them.
    public MatchResult botSquads;

    public GameStatus CurrentGameStatus { get; private set; }
    public bool IsPvpGame { get; private set; }
    public bool Paused { get; private set; }
    // The squad hero whose skills the HUD shows.
    public short chosenHeroId;

    private readonly Dictionary<long, PlayerState> players = new Dictionary<long, PlayerState>();

    // The mission server has let the player in: the mission's scene comes up and its assets load.
    public void JoinedGame()
    {
        SessionManager session = SessionManager.Instance;
        string missionId = session.CurrGameTokenResponse.MissionId;
        Mission mission;
        Mission.getDefinition(missionId, session.lastGameType, out mission);
        IsPvpGame = mission != null && mission.Mode == MissionMode.BattleRoyale;
        Paused = false;
        players.Clear();
        if (GUIGameImp.Instance == null)
            new GameObject("GUIGameImp").AddComponent<GUIGameImp>().gameObject.AddComponent<WaveMessageController>();
        StartCoroutine(LoadMission(missionId, session.lastGameType, mission));
    }

    private IEnumerator LoadMission(string missionId, GameSessionType gameType, Mission mission)
    {
        CurrentGameStatus = GameStatus.Loading;
        Log.Info("Loading mission {0}", missionId);
        MissionLoadManager loader = MissionLoadManager.Instance;
        PrefabProxy arena = new GameObject("arena").AddComponent<PrefabProxy>();
        yield return loader.StartCoroutine(loader.LoadMissionAssets(missionId, gameType, arena, EnemyCounts(mission, gameType)));
        if (loader.loadingError)
        {
            Log.Error("Mission {0} did not load", missionId);
            OnQuitButton();
            yield break;
        }
        CurrentGameStatus = GameStatus.ArenaReady;
        Log.Info("Mission {0} loaded, arena ready", missionId);
        SessionManager.Instance.GameServerConnection.SendServerMessageAsync(new ArenaReadyRequest());
    }

    // How many of each enemy the mission's waves bring.
    private static Dictionary<string, int> EnemyCounts(Mission mission, GameSessionType gameType)
    {
        var counts = new Dictionary<string, int>();
        Dictionary<string, List<MissionWave>> waves = gameType == GameSessionType.StoryMode ? Model.Instance.StoryMissionWaves : Model.Instance.MissionWaves;
        List<MissionWave> missionWaves;
        if (mission == null || waves == null || !waves.TryGetValue(mission.WaveGroupId, out missionWaves))
            return counts;
        foreach (MissionWave wave in missionWaves)
            foreach (string skinId in wave.EntityTypeIds)
                counts[skinId] = (counts.ContainsKey(skinId) ? counts[skinId] : 0) + wave.UnitCount;
        return counts;
    }

    public void WarmupStarted()
    {
        CurrentGameStatus = GameStatus.WarmupStarted;
        Log.Info("Warm-up started");
    }

    public void WarmupEnded()
    {
        CurrentGameStatus = GameStatus.WarmupEnded;
        Log.Info("Warm-up ended");
    }

    public void StartGame()
    {
        CurrentGameStatus = GameStatus.Playing;
        Log.Info("Mission playing");
        if (GUIGameImp.Instance != null)
            GUIGameImp.Instance.BeginPlay();
    }

    public void MissionComplete()
    {
        CurrentGameStatus = GameStatus.Complete;
        Log.Info("Mission complete");
    }

    // Leaves the mission, whatever its status.
    public void QuitGame()
    {
        StopAllCoroutines();
        CurrentGameStatus = GameStatus.None;
        botSquads = null;
        players.Clear();
        Paused = false;
    }

    public void OnQuitButton()
    {
        SessionManager.Instance.RequestQuitGame();
        QuitGame();
        SceneHelper.PopToScene(SceneRegistry.Scene.Default);
    }

    public void AddPlayerStatus(PlayerStatus status)
    {
        players[status.PlayerId] = status.State;
        Log.Debug("Player {0} is {1}", status.PlayerId, status.State);
    }

    public void OnMissionPaused(bool pause)
    {
        Paused = pause;
        if (MissionPaused != null)
            MissionPaused(pause);
    }

    // A tap on a squad hero's button asks to play that hero; a skill button's, to use the skill.
    public void OnHeroChosen(GUIHeroInterface hero)
    {
        chosenHeroId = hero.GetEntityId();
        SessionManager.Instance.GameServerConnection.SendServerMessageAsync(new PlayerSelectEntity { EntityId = chosenHeroId });
    }

    public void OnSkillChosen(GUISkillInterface skill)
    {
        SessionManager.Instance.GameServerConnection.SendServerMessageAsync(new PlayerSkill { EntityId = chosenHeroId, SkillId = skill.GetSkillId() });
    }

    public void ReceivedBotSquads(MatchResult match)
    {
        botSquads = match;
    }
}
