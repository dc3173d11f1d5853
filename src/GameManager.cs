using TaltaDor.Matchmaking;

/// <summary>
/// The mission being played.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    // The bots' squads of the match, once the server has sent them.
    public MatchResult botSquads;
}
