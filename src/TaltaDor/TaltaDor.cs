/*
 * Declares int-backed enums, grouped into namespaces by subsystem, that name message kinds and
 * data-model codes as integers. Many namespaces declare their own MessageType, each numbered from
 * 0, so one integer means different messages depending on which enum reads it, and code picks the
 * enum through its namespace. Every member has an explicit value, so reordering or inserting
 * declarations does not shift existing numbers. Warning 1591, about public members lacking XML
 * documentation, is disabled here and restored after the last enum.
 */
#pragma warning disable 1591

namespace TaltaDor {

namespace Clock {

  /// <summary>
  /// Heartbeat request and response take 0 and 1, the same integers as the first two members of the
  /// other MessageType enums, such as Lobby's JoinLobbyRequest and JoinLobbyResponse.
  /// </summary>
  public enum MessageType : int {
    HeartbeatRequest = 0,
    HeartbeatResponse = 1,
  }

}

namespace Common {

  /// <summary>
  /// Empty is 0, the default of any enum field, so a stat slot left unset reads as Empty.
  /// </summary>
  public enum DisplayedCharacterStat : int {
    Empty = 0,
    Level = 1,
    Attack = 2,
    Speed = 3,
    Stamina = 4,
  }

  public enum DisplayedSkillStat : int {
    Cooldown = 0,
    DamageMultiplier = 1,
  }
}

namespace Configs {
}

namespace DataModel {

  /// <summary>
  /// Declares no members, and so do CharacterSize, DamageAffinity, EffectType and EnemyTargetType;
  /// a variable of such a type still defaults to 0, accepts any int cast to it, and prints as that
  /// number.
  /// </summary>
  public enum AllyType : int {
  }

  public enum CharacterClass : int {
    Bruiser = 0,
  }

  public enum CharacterSize : int {
  }

  public enum CharacterType : int {
    Hero = 0,
    Enemy = 1,
    BossEnemy = 2,
  }

  public enum DamageAffinity : int {
  }

  public enum EffectType : int {
  }

  public enum EnemyTargetType : int {
  }

  /// <summary>
  /// An int-backed yes/no flag: FALSE is 0 and so the default, and unlike bool it can hold values
  /// other than 0 and 1 through a cast. InitiallyUnlockedType and SpecialMission have the same
  /// shape.
  /// </summary>
  public enum FirstGachaOffer : int {
    FALSE = 0,
    TRUE = 1,
  }

  /// <summary>
  /// Linear is 0, then each curve family takes three consecutive values in the order In, Out,
  /// InOut, so a value is 1 + 3 × family index + variant; e.g. Cubic is family 2 and Out is variant
  /// 1, giving 1 + 6 + 1 = 8 for EaseOutCubic, and Bounce, family 9, starts at 28.
  /// </summary>
  public enum HotWeenEaseType : int {
    Linear = 0,
    EaseInSine = 1,
    EaseOutSine = 2,
    EaseInOutSine = 3,
    EaseInQuad = 4,
    EaseOutQuad = 5,
    EaseInOutQuad = 6,
    EaseInCubic = 7,
    EaseOutCubic = 8,
    EaseInOutCubic = 9,
    EaseInQuart = 10,
    EaseOutQuart = 11,
    EaseInOutQuart = 12,
    EaseInQuint = 13,
    EaseOutQuint = 14,
    EaseInOutQuint = 15,
    EaseInExpo = 16,
    EaseOutExpo = 17,
    EaseInOutExpo = 18,
    EaseInCirc = 19,
    EaseOutCirc = 20,
    EaseInOutCirc = 21,
    EaseInElastic = 22,
    EaseOutElastic = 23,
    EaseInOutElastic = 24,
    EaseInBack = 25,
    EaseOutBack = 26,
    EaseInOutBack = 27,
    EaseInBounce = 28,
    EaseOutBounce = 29,
    EaseInOutBounce = 30,
  }

  public enum InitiallyUnlockedType : int {
    FALSE = 0,
    TRUE = 1,
  }

  /// <summary>
  /// The enum has no Flags attribute and All is its own value 2; combining Player | Enemy gives 0 |
  /// 1 = 1, which is Enemy, not All.
  /// </summary>
  public enum InteractorType : int {
    Player = 0,
    Enemy = 1,
    All = 2,
    BossOnly = 3,
  }

  public enum InventoryTab : int {
    Items = 0,
    Powerups = 1,
    Energy = 2,
    Others = 3,
  }

  public enum LocalNotificationType : int {
    DayInterval = 0,
    BeRefillReady = 1,
    GachaNotif = 2,
    RewardNotif = 3,
    SideMissionNotif = 4,
  }

  /// <summary>
  /// Inside namespace DataModel an unqualified MessageType resolves to this enum rather than to
  /// another namespace's MessageType.
  /// </summary>
  public enum MessageType : int {
    Model = 0,
    AnnounceDataModel = 1,
  }

  public enum MissionMode : int {
    Survival = 0,
    BossBattle = 1,
    Assault = 2,
    Defend = 3,
    Tutorial = 4,
    BattleRoyale = 5,
  }

  public enum OfferClaimLimitType : int {
    Unlimited = 0,
    Daily = 1,
  }

  public enum PersistType : int {
    Instant = 0,
    Trap = 1,
    Glyph = 2,
    Aura = 3,
  }

  /// <summary>
  /// Inside DataModel the name Prestige resolves to this enum, because the enclosing namespace's
  /// own types are searched before the sibling namespace TaltaDor.Prestige; code in other TaltaDor
  /// namespaces finds the namespace first and has to write DataModel.Prestige for the enum.
  /// </summary>
  public enum Prestige : int {
    Basic = 0,
    Bronze = 1,
    Silver = 2,
    Gold = 3,
    Mighty = 4,
  }

  /// <summary>
  /// Numbered from 1 with no member at 0, so default(Rarity) is 0 and matches no named value.
  /// Tanuki.Rarity uses the same names from 0, so same-named members differ by one: R3 is 3 here
  /// and 2 there.
  /// </summary>
  public enum Rarity : int {
    R1 = 1,
    R2 = 2,
    R3 = 3,
    R4 = 4,
    R5 = 5,
  }

  public enum RewardType : int {
    Currency = 0,
    Suit = 1,
    Experience = 2,
    EventPoints = 3,
    CurrencyItem = 4,
    XpCharacterItem = 5,
    Skill = 6,
  }

  public enum SharedSkillClass : int {
    Tech = 0,
    Cosmic = 1,
    Magic = 2,
  }

  public enum SkillType : int {
    Damage = 0,
    Control = 1,
    Resist = 2,
    Support = 3,
  }

  public enum SpawnType : int {
    Formation = 0,
    SpawnPoint = 1,
    Random = 2,
  }

  public enum SpecialMission : int {
    FALSE = 0,
    TRUE = 1,
  }

  /// <summary>
  /// AllyAndSelf is its own value 3; Ally | Self gives 2 | 0 = 2, which is Ally.
  /// </summary>
  public enum TargetType : int {
    Self = 0,
    Enemy = 1,
    Ally = 2,
    AllyAndSelf = 3,
    EveryoneButSelf = 4,
    Everyone = 5,
  }

  public enum TriggerEventType : int {
    MissionElapsedTime = 0,
    MissionWaveFinished = 1,
    VolumeEntered = 2,
    PickupsCollected = 3,
  }

  public enum TriggerTargetType : int {
    SpawnWave = 0,
    WinMission = 1,
    LoseMission = 2,
    EndWave = 3,
    PauseMission = 4,
    EnableVolume = 5,
  }

  public enum WaveType : int {
    EnemyWave = 0,
    DestructibleWave = 1,
    InteractiveWave = 2,
  }

  public enum XpAction : int {
    ApplyXP = 0,
  }

}

namespace Debug {

  /// <summary>
  /// Mostly request/response pairs on consecutive values, but values 4 through 9, 14 and 15 have no
  /// paired member here.
  /// </summary>
  public enum MessageType : int {
    UploadDataModelRequest = 0,
    UploadDataModelResponse = 1,
    CurrencyCreditRequest = 2,
    CurrencyCreditResponse = 3,
    ForcedMatchRequest = 4,
    AddCharacterDefaults = 5,
    ForceCharacterLevel = 6,
    ForceUpgradeSkill = 7,
    ResetCharacterDefaults = 8,
    ForceResetAccount = 9,
    CurrencyCreditRefillRequest = 10,
    CurrencyCreditRefillResponse = 11,
    AdvanceMissionMasteryLevelRequest = 12,
    AdvanceMissionMasteryLevelResponse = 13,
    ResetLoginBonusTimeRequest = 14,
    StoryMissionRequest = 15,
    StoryMissionUpdateRequest = 16,
    StoryMissionUpdateResponse = 17,
    GiftXpItemsRequest = 18,
    GiftXpItemsResponse = 19,
  }

}

namespace Diagnostics {

  public enum MessageType : int {
    GetVersionResponse = 0,
  }

}

namespace Division {

  /// <summary>
  /// After DivisionInfo at 0, requests take the odd values and their responses the next even value.
  /// </summary>
  public enum MessageType : int {
    DivisionInfo = 0,
    GetScoreRequest = 1,
    GetScoreResponse = 2,
    GetRankRequest = 3,
    GetRankResponse = 4,
    GetLeaderboardPageEntryRequest = 5,
    GetLeaderboardPageEntryResponse = 6,
    GetNumberedLeaderboardPageRequest = 7,
    GetNumberedLeaderboardPageResponse = 8,
  }

  public enum PromotionStatus : int {
    NoAction = 0,
    Promote = 1,
    Demote = 2,
  }

}

namespace FriendsMatchmaking {

  public enum InviteStatus : int {
    InParty = 0,
    Pending = 1,
    Declined = 2,
  }

  public enum MessageType : int {
    CreateParty = 0,
    LeaveParty = 1,
    PartyDestroyed = 2,
    CreatePartyResponse = 3,
    PartyInvite = 4,
    GetStatus = 5,
    Status = 6,
    Invite = 7,
    InviteResponse = 8,
    AcceptInvite = 9,
    AcceptInviteResponse = 10,
    DeclineInvite = 11,
    DeclineInviteResponse = 12,
    StartGame = 13,
    StartGameResponse = 14,
    GameStarting = 15,
  }

}

namespace Gacha {

  public enum BasicGachaType : int {
    /// <summary>
    /// The @ marks a verbatim identifier: the member's name is smallPaid, and ToString and
    /// Enum.Parse use that spelling without the @.
    /// </summary>
    @smallPaid = 0,
    largePaid = 1,
    Free = 2,
  }

  public enum MessageType : int {
    DailyGacha = 0,
    GeneralOfferDisplay = 1,
    OfferCurrencyOption = 2,
    BasicGachaOffer = 3,
    PremiumGachaOffer = 4,
    GetStoreOffers = 5,
    StoreOffersResponse = 6,
    SpinGacha = 7,
    SpinPremiumGacha = 8,
    SpinTicketedGacha = 9,
    GachaRewards = 10,
  }

  public enum PremiumGachaType : int {
    /// <summary>
    /// As with smallPaid, the @ is not part of the name, which is stepup.
    /// </summary>
    @stepup = 0,
  }

}

namespace Game {

  public enum EventType : int {
    Move = 0,
    InitiateSkill = 1,
    ActivateSkill = 2,
    Spawn = 3,
    Damage = 4,
    Defeat = 5,
    Despawn = 6,
    Knockback = 7,
    Effect = 8,
    InteractStart = 9,
    InteractComplete = 10,
  }

  public enum MessageType : int {
    EventList = 0,
    GameInfo = 1,
    JoinGameRequest = 2,
    JoinGameResponse = 3,
    MissionEnds = 4,
    PlayerSelectEntity = 5,
    PlayerSkill = 6,
    PlayerStatus = 7,
    PlayerTap = 8,
    ReviveSquadRequest = 9,
    ReviveSquadResponse = 10,
    SpectateGameRequest = 11,
    SpectateGameResponse = 12,
    Snapshot = 13,
    PlayerBoostRequest = 14,
    PlayerBoostResponse = 15,
    ArenaReadyRequest = 16,
    ArenaReadyResponse = 17,
    WarmUpStarted = 18,
    WarmUpEnded = 19,
    WaveAnnounce = 20,
    PlayerResumeRequest = 21,
    PlayerResumeResponse = 22,
    MissionPause = 23,
  }

  /// <summary>
  /// Playing is 0, so a PlayerState that was never assigned reads as Playing, not Waiting.
  /// </summary>
  public enum PlayerState : int {
    Playing = 0,
    Observing = 1,
    Dead = 2,
    Waiting = 3,
  }

}

namespace Lobby {

  public enum MessageType : int {
    JoinLobbyRequest = 0,
    JoinLobbyResponse = 1,
  }

  public enum StoreType : int {
    Amazon = 0,
    Apple = 1,
    Google = 2,
    Unity_Editor = 3,
  }

}

namespace Matchmaking {

  public enum GameSessionType : int {
    EventMultiplayer = 0,
    StoryMode = 1,
  }

  public enum MessageType : int {
    MatchmakingRequest = 0,
    MatchmakingResponse = 1,
    CancelMatchmakingRequest = 2,
    MatchResult = 3,
    SinglePlayerMatch = 4,
  }

}

namespace Prestige {

  /// <summary>
  /// transcendRequest and transcendResponse keep their lowercase spelling, which case-sensitive
  /// Enum.Parse must match exactly.
  /// </summary>
  public enum MessageType : int {
    PrestigeRequest = 0,
    PrestigeResponse = 1,
    transcendRequest = 2,
    transcendResponse = 3,
  }

}

namespace Profile {

  /// <summary>
  /// None is 2, not 0, so a default CharacterRole reads as MultiPlayerSquad.
  /// </summary>
  public enum CharacterRole : int {
    MultiPlayerSquad = 0,
    SideMission = 1,
    None = 2,
  }

  public enum FriendErrors : int {
    HitLimit = 0,
    FriendHitLimit = 1,
    ExistingFriendRequest = 2,
  }

  public enum MessageType : int {
    CurrencyValue = 0,
    PrestigeInfo = 1,
    CharacterState = 2,
    Profile = 3,
    ProfileSubscriptionRequest = 4,
    ProfileSubscriptionResponse = 5,
    GetCurrencyRequest = 6,
    GetCurrencyResponse = 7,
    UpdateSquadRequest = 8,
    UpdateSquadResponse = 9,
    UpdateCharacterRequest = 10,
    UpdateCharacterResponse = 11,
    SetSquadRequest = 12,
    SetSquadResponse = 13,
    GetNotificationsRequest = 14,
    GetNotificationsResponse = 15,
    PurchaseCharacterSkillLevelRequest = 16,
    PurchaseCharacterSkillLevelResponse = 17,
    PurchaseCharacterNextLevelRequest = 18,
    PurchaseCharacterNextLevelResponse = 19,
    ClearNotificationsRequest = 20,
    ClearNotificationsResponse = 21,
    PurchaseStoreItemRequest = 22,
    PurchaseStoreItemResponse = 23,
    PlayerDetails = 24,
    PlayerDetailsRequest = 25,
    PlayerDetailsResponse = 26,
    GetFriends = 27,
    FriendList = 28,
    CanFriend = 29,
    CanFriendResponse = 30,
    GetIncomingFriendRequests = 31,
    IncomingFriendRequests = 32,
    GetOutgoingFriendRequests = 33,
    OutgoingFriendRequests = 34,
    FriendRequest = 35,
    FriendRequested = 36,
    AcceptFriendRequest = 37,
    FriendRequestAccepted = 38,
    RejectFriendRequest = 39,
    FriendRequestRejected = 40,
    RemoveFriend = 41,
    FriendRemoved = 42,
    GamerTagSetRequest = 43,
    GamerTagSetResponse = 44,
    ClaimAchievementRewardRequest = 45,
    ClaimAchievementRewardResponse = 46,
    GamerTagSearchMongoRequest = 47,
    SkillState = 48,
  }

  public enum RewardSituation : int {
    NewChar = 0,
    NewSuitHigherRarity = 1,
    NewSuitLowerRarity = 2,
    SkillLevelUp = 3,
    ConvertedToISO8 = 4,
    DuplicateNoUpgrade = 5,
    CharMaxLevelInc = 6,
    NewSkill = 7,
    SkillRarityIncrease = 8,
  }

}

namespace SideMisions {

  public enum MessageType : int {
    SideMissionInfoRequest = 0,
    SideMissionInfoResponse = 1,
    StartSideMissionRequest = 2,
    StartSideMissionResponse = 3,
    CancelSideMissionRequest = 4,
    CancelSideMissionResponse = 5,
    SkipSideMissionRequest = 6,
    ClaimSideMissionRewardsRequest = 7,
    ClaimSideMissionRewardsResponse = 8,
  }

}

namespace Skills {

  public enum MessageType : int {
    SkillInfoRequest = 0,
    SkillInfoResponse = 1,
    SkinInfoRequest = 2,
    SkinInfoResponse = 3,
  }

}

namespace StoryMode {

  public enum Difficulty : int {
    Easy = 0,
    Mid = 1,
    Hard = 2,
  }

  /// <summary>
  /// UnknownReason is 7, so an unset ErrorReason reads as NeedRequiredHeroes rather than
  /// UnknownReason.
  /// </summary>
  public enum ErrorReason : int {
    NeedRequiredHeroes = 0,
    NeedRequiredMinLevel = 1,
    InsufficientSEBalance = 2,
    UnknownMissionId = 3,
    UnknownIssueId = 4,
    UnknownCampaignId = 5,
    MissionLocked = 6,
    UnknownReason = 7,
  }

  public enum MessageType : int {
    CampaignsRequest = 0,
    CampaignsResponse = 1,
    CampaignProgressRequest = 2,
    CampaignProgressResponse = 3,
    IssueProgressRequest = 4,
    IssueProgressResponse = 5,
    StartStoryMissionRequest = 6,
    StartStoryMissionResponse = 7,
    CutsceneDataRequest = 8,
    CutsceneDataResponse = 9,
  }

  /// <summary>
  /// Locked is 0 and so the default; values rise Locked, Unlocked, Completed, so a status &gt;=
  /// Unlocked holds for both Unlocked and Completed.
  /// </summary>
  public enum Status : int {
    Locked = 0,
    Unlocked = 1,
    Completed = 2,
  }

}

namespace UdpHandshake {

  public enum MessageType : int {
    UdpHello = 0,
    UdpReceived = 1,
    UdpFail = 2,
  }

}

namespace XpRewards {

  public enum MessageType : int {
    XpCharItemsRequest = 0,
    XpCharItemsResponse = 1,
    XpCharItemsSpend = 2,
    XpCharItemsSpendResult = 3,
  }

}

}

namespace Tanuki {

  /// <summary>
  /// Zero-based, unlike DataModel.Rarity, so default(Rarity) here is R1.
  /// </summary>
  public enum Rarity : int {
    R1 = 0,
    R2 = 1,
    R3 = 2,
    R4 = 3,
    R5 = 4,
  }

}

namespace TestThriftModule {

  public enum MessageType : int {
    TestStructure = 0,
  }

}

#pragma warning restore 1591
