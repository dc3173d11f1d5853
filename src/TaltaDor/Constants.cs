// The module ids: each module's messages are numbered from 0 by its MessageType, and a message on the
// wire is addressed by its module's id with that number.

namespace TaltaDor.DataModel
{
  /// <summary>
  /// Besides its module id, this class holds shared string constants whose values are matched
  /// exactly as written.
  /// </summary>
  public static class DataModelConstants
  {
    /// <summary>
    /// Each namespace has its own id, and these must stay distinct so a message's module can be
    /// told from its address.
    /// </summary>
    public const int moduleId = 1;
    public const string Asc = "ASC";
    public const string LowGradeGachaTicket = "lowGradeGachaTicket";
    public const string HighGradeGachaTicket = "highGradeGachaTicket";
  }
}

namespace TaltaDor.Lobby
{
  public static class LobbyConstants
  {
    /// <summary>
    /// The ids run 1 to 11 across these classes, one per module; a new module needs an unused id.
    /// </summary>
    public const int moduleId = 2;
  }
}

namespace TaltaDor.Profile
{
  public static class ProfileConstants
  {
    public const int moduleId = 3;
  }
}

namespace TaltaDor.Matchmaking
{
  public static class MatchmakingConstants
  {
    public const int moduleId = 4;
  }
}

namespace TaltaDor.Game
{
  public static class GameConstants
  {
    public const int moduleId = 5;
  }
}

namespace TaltaDor.Clock
{
  public static class ClockConstants
  {
    public const int moduleId = 6;
  }
}

namespace TaltaDor.StoryMode
{
  public static class StoryModeConstants
  {
    public const int moduleId = 7;
  }
}

namespace TaltaDor.UdpHandshake
{
  public static class UdpHandshakeConstants
  {
    public const int moduleId = 8;
  }
}

namespace TaltaDor.Skills
{
  public static class SkillsConstants
  {
    public const int moduleId = 9;
  }
}

namespace TaltaDor.Prestige
{
  public static class prestigeConstants
  {
    public const int moduleId = 10;
  }
}

namespace TaltaDor.Gacha
{
  public static class GachaConstants
  {
    public const int moduleId = 11;
  }
}
