using TaltaDor.DataModel;

/// <summary>
/// The player's session with the game's servers, and what it has received from them.
/// </summary>
public class SessionManager : Singleton<SessionManager>
{
    // The data model currently loaded; null until it has arrived.
    public Model DataModel { get; set; }
}
