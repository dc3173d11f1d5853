/// <summary>
/// Times as the game's servers count them.
/// </summary>
public static class TimeUtility
{
    // The server's time now, in milliseconds (the unit of the data model's times), from the lobby's clock.
    public static long ServerTs
    {
        get
        {
            ServerClock clock = SessionManager.Instance.LobbyServerTime;
            return clock != null ? clock.ServerTime : ServerClock.Now();
        }
    }
}
