using System;

/// <summary>
/// The game's settings. The game's server is on this machine unless GAME_SERVER_HOST and
/// GAME_SERVER_PORT name another.
/// </summary>
public static class AppConfig
{
    public static string serverHost = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
    public static int serverPort = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "7801");

    // Who joins the lobby: what the sign-in service, which is not here, hands over.
    public static long playerId = long.Parse(Environment.GetEnvironmentVariable("GAME_PLAYER_ID") ?? "1");
    public static string signInToken = Environment.GetEnvironmentVariable("GAME_SIGN_IN_TOKEN") ?? "";

    public static bool enableFPS;
    public static bool enableNetworkStatDisplay;
    public static bool disableMusic;
    public static bool useMissionPredownload;
    public static bool logWarehouseDownloads;
    public static int networkRetries = 3;
    // Milliseconds.
    public static int networkTimeout = 10000;
}
