// Stand-in for the game's server, which is not here: a console program on loopback. It reads and writes
// the client's frames (MessageRegistry), answers each request it has a handler for, can push a message to
// the connected clients, and serves its files over HTTP. The lobby lets any sign-in in, announces the data
// model it serves, and answers a profile request with the profile it holds for that player. It tells which
// skins can use a skill and which skills a skin has, and upgrades a hero that can prestige or transcend for
// its upgrade items, sending the hero and the changed profile; it refuses one that can't. A gacha spin is
// charged in its offer's currency and gives the suits and skills the offer features; it refuses one that
// the balance doesn't cover. A file asked for with gzip among the accepted encodings comes gzipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TaltaDor.Clock;
using TaltaDor.Common;
using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Lobby;
using TaltaDor.Prestige;
using TaltaDor.Profile;
using TaltaDor.Skills;
using Thrift.Protocol;

public partial class GameServer
{
    public class Client
    {
        internal Stream stream;
        // The player who joined the lobby on this connection.
        internal long playerId;

        public void Send(TBase body)
        {
            lock (this)
                MessageRegistry.Write(stream, body);
        }
    }

    private readonly TcpListener listener;
    private readonly HttpListener http = new HttpListener();
    private readonly List<Client> clients = new List<Client>();
    private readonly Dictionary<Type, Action<Client, object>> handlers = new Dictionary<Type, Action<Client, object>>();
    private readonly Model model = GameData.Model();

    // What the HTTP server serves, by file name.
    public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    public readonly int port;
    public readonly string httpUrl;
    // The players' profiles, by player id: at first only the player the client's settings name.
    public readonly Dictionary<long, Profile> profiles = new Dictionary<long, Profile> { { AppConfig.playerId, GameData.NewPlayer(AppConfig.playerId) } };

    // Port 0 takes a free port.
    public GameServer(int port, int httpPort)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
        if (httpPort == 0)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }
        httpUrl = "http://" + IPAddress.Loopback + ":" + httpPort + "/";
        http.Prefixes.Add(httpUrl);
        http.Start();
        On<HeartbeatRequest>((client, request) => client.Send(new HeartbeatResponse { ClientTime = request.ClientTime, ServerTime = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond }));
        files["data_model.bin"] = GameData.ModelFile(model);
        files[TranslateManager.StringsFile] = GameData.StringsFile();
        On<JoinLobbyRequest>((client, request) =>
        {
            client.playerId = request.PlayerId;
            client.Send(new JoinLobbyResponse { Success = true });
            client.Send(new AnnounceDataModel { Url = httpUrl + "data_model.bin", ServerVersion = "1" });
        });
        On<ProfileSubscriptionRequest>((client, request) =>
        {
            Profile profile;
            profiles.TryGetValue(request.PlayerId, out profile);
            client.Send(new ProfileSubscriptionResponse { Success = profile != null, Profile = profile });
        });
        // Which skins can use a skill, and which skills a skin has.
        On<SkillInfoRequest>((client, request) => client.Send(new SkillInfoResponse { SkillId = request.SkillId, Skins = model.Skins.Values.Where(skin => skin.SkillIds.Contains(request.SkillId)).Select(skin => skin.SkinId).ToList() }));
        On<SkinInfoRequest>((client, request) =>
        {
            CharacterSkin skin;
            model.Skins.TryGetValue(request.SkinId, out skin);
            client.Send(new SkinInfoResponse { SkinId = request.SkinId, Skills = skin != null ? skin.SkillIds : new List<string>() });
        });
        On<PrestigeRequest>((client, request) =>
        {
            Profile profile = profiles[client.playerId];
            CharacterState hero;
            string error = Upgrade(profile, request.CharacterId, "prestige", out hero);
            if (error != null)
            {
                client.Send(new PrestigeResponse { Success = false, Error = error });
                return;
            }
            hero.CurrentPrestige += 1;
            hero.MaxLevel = hero.PrestigeInfo.NewMaxLevel;
            hero.Stats[DisplayedCharacterStat.Level] = 1;
            client.Send(new PrestigeResponse { Success = true, UpdateCharacter = hero });
            client.Send(profile);
        });
        // A transcended hero becomes its next character, at the next rarity, in the old one's place.
        On<TranscendRequest>((client, request) =>
        {
            Profile profile = profiles[client.playerId];
            CharacterState hero;
            string error = Upgrade(profile, request.CharacterId, "transcend", out hero);
            if (error != null)
            {
                client.Send(new TranscendResponse { Success = false, Error = error });
                return;
            }
            hero.Stats[DisplayedCharacterStat.Level] = 1;
            var next = new CharacterState { CharacterId = hero.NextTranscendCharacterId, Skills = hero.Skills, Stats = hero.Stats, Rarity = hero.Rarity + 1, MaxLevel = hero.TranscendInfo.NewMaxLevel, CurrentPrestige = Prestige.Basic, MaxPrestige = model.GetMaxPrestigeForCharacter(hero.NextTranscendCharacterId), PrestigeInfo = hero.PrestigeInfo };
            profile.Characters.Remove(hero.CharacterId);
            profile.Characters[next.CharacterId] = next;
            int inSquad = profile.Squad.IndexOf(hero.CharacterId);
            if (inSquad >= 0)
                profile.Squad[inSquad] = next.CharacterId;
            client.Send(new TranscendResponse { Success = true, UpdateCharacter = next });
            client.Send(profile);
        });
        ServeMissions();
        // A spin of a step-up offer: a ticketed spin for an offer paid in tickets, a premium one for another.
        On<SpinPremiumGacha>((client, request) => Spin(client, request.OfferId, false));
        On<SpinTicketedGacha>((client, request) => Spin(client, request.OfferId, true));
        Background(Accept);
        Background(Serve);
    }

    // The gacha offers the store shows, by offer id.
    public readonly Dictionary<string, PremiumGachaOffer> offers = GameData.Offers();

    // Charges the offer's cost in its currency (sending the balance), gives the player the suits and
    // skills it features (sending the heroes that changed and the profile, which holds the skills), then
    // sends the rewards. A spin that the balance doesn't cover, or that comes in the wrong form for the
    // offer's currency, is refused.
    private void Spin(Client client, string offerId, bool ticketed)
    {
        Profile profile = profiles[client.playerId];
        PremiumGachaOffer offer;
        CurrencyValue balance;
        if (!offers.TryGetValue(offerId, out offer) || ticketed != (offer.CcyOption.CurrencyId == DataModelConstants.LowGradeGachaTicket || offer.CcyOption.CurrencyId == DataModelConstants.HighGradeGachaTicket)
            || !profile.Currencies.TryGetValue(offer.CcyOption.CurrencyId, out balance) || balance.Amount < offer.CcyOption.Cost)
        {
            Console.WriteLine("GameServer: spin of {0} refused", offerId);
            return;
        }
        balance.Amount -= offer.CcyOption.Cost;
        client.Send(balance);
        var rewards = new GachaRewards { Rewards = new List<Reward>(), SkillToCharacters = new Dictionary<string, List<string>>() };
        var changed = new List<CharacterState>();
        foreach (string id in offer.Basics.SkinsAndSkills)
        {
            if (model.Skins.ContainsKey(id))
            {
                rewards.Rewards.Add(GiveSuit(profile, model.Skins[id], changed));
                continue;
            }
            rewards.Rewards.Add(GiveSkill(profile, id, changed));
            rewards.SkillToCharacters[id] = model.Skins.Values.Where(skin => skin.SkillIds.Contains(id)).Select(skin => skin.SkinId).ToList();
        }
        client.Send(new UpdateCharacterResponse { Success = true, Characters = changed });
        client.Send(profile);
        client.Send(rewards);
    }

    // The suit's hero joins the player's at level 1, unless the player has it already.
    private Reward GiveSuit(Profile profile, CharacterSkin skin, List<CharacterState> changed)
    {
        var reward = new Reward { RewardType = RewardType.Suit, RewardId = skin.SkinId, RewardValue = 1, MainSituation = RewardSituation.DuplicateNoUpgrade };
        if (profile.Characters.ContainsKey(skin.CharacterId))
            return reward;
        var hero = new CharacterState { CharacterId = skin.CharacterId, Rarity = skin.Rarity, Skills = skin.SkillIds.Select(id => new SkillState(id, 1, MaxLevel(1))).ToList(), Stats = new Dictionary<DisplayedCharacterStat, double> { { DisplayedCharacterStat.Level, 1 } } };
        profile.Characters[hero.CharacterId] = hero;
        changed.Add(hero);
        reward.MainSituation = RewardSituation.NewChar;
        return reward;
    }

    // A new skill comes at level 1. One the player has goes up a level, and past its rarity's last level
    // up a rarity; one at the last level of all stays as it is. The heroes holding it change with it.
    private Reward GiveSkill(Profile profile, string skillId, List<CharacterState> changed)
    {
        SkillState state;
        var reward = new Reward { RewardType = RewardType.Skill, RewardId = skillId, RewardValue = 1, MainSituation = RewardSituation.NewSkill };
        if (!profile.Skills.TryGetValue(skillId, out state))
            state = new SkillState(skillId, 1, MaxLevel(1));
        else if (!model.SkillLeveling.ContainsKey(state.Level + 1))
            reward.MainSituation = RewardSituation.DuplicateNoUpgrade;
        else
        {
            reward.MainSituation = state.Level < state.MaxLevel ? RewardSituation.SkillLevelUp : RewardSituation.SkillRarityIncrease;
            state = new SkillState(skillId, state.Level + 1, MaxLevel(state.Level + 1));
        }
        profile.Skills[skillId] = state;
        foreach (CharacterState hero in profile.Characters.Values)
        {
            int held = hero.Skills.FindIndex(skill => skill.SkillId == skillId);
            if (held < 0)
                continue;
            hero.Skills[held] = state;
            changed.Add(hero);
        }
        reward.SkillState = state;
        return reward;
    }

    // The last level of the rarity that a skill has at this level.
    private int MaxLevel(int level)
    {
        return model.SkillLeveling.Values.Where(entry => entry.Rarity == model.SkillLeveling[level].Rarity).Max(entry => entry.Level);
    }

    // Spends what the hero's prestige or transcend costs in its upgrade items ("prestige" or "transcend"
    // and its class); the error, or null once spent.
    private string Upgrade(Profile profile, string characterId, string kind, out CharacterState hero)
    {
        if (!profile.Characters.TryGetValue(characterId, out hero) || !(kind == "prestige" ? hero.CanPrestige : hero.CanTranscend))
            return characterId + " cannot " + kind;
        string itemId = kind + model.Characters[characterId].CharacterClass;
        int cost = kind == "prestige" ? hero.PrestigeInfo.CostToPrestige : hero.TranscendInfo.CostToTranscend;
        CurrencyValue items;
        if (!profile.Currencies.TryGetValue(itemId, out items) || items.Amount < cost)
            return "not enough " + itemId + " to " + kind + " " + characterId;
        items.Amount -= cost;
        return null;
    }

    public void On<T>(Action<Client, T> handler)
    {
        handlers[typeof(T)] = (client, body) => handler(client, (T)body);
    }

    // Sends the message to every connected client.
    public void Push(TBase body)
    {
        lock (clients)
            foreach (Client client in clients)
                client.Send(body);
    }

    public void Stop()
    {
        listener.Stop();
        http.Close();
        udp.Close();
        lock (clients)
            foreach (Client client in clients)
                client.stream.Close();
    }

    private static void Background(ThreadStart run)
    {
        new Thread(run) { IsBackground = true }.Start();
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient tcp;
            try
            {
                tcp = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            var client = new Client { stream = tcp.GetStream() };
            lock (clients)
                clients.Add(client);
            Background(() => Receive(client));
        }
    }

    // Answers the client's requests in turn, one client at a time, until it leaves.
    private void Receive(Client client)
    {
        try
        {
            while (true)
            {
                MessageRegistry.Message message = MessageRegistry.Read(client.stream);
                Action<Client, object> handler;
                lock (handlers)
                {
                    Console.WriteLine("GameServer: {0}", message.body ?? message.messageType);
                    if (message.body != null && handlers.TryGetValue(message.body.GetType(), out handler))
                        handler(client, message.body);
                    else
                        Console.WriteLine("GameServer: no answer for {0}", message.messageType);
                }
            }
        }
        catch (Exception)
        {
        }
        lock (clients)
            clients.Remove(client);
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = http.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            byte[] file;
            lock (files)
                files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out file);
            context.Response.StatusCode = file == null ? 404 : 200;
            if (file != null && (context.Request.Headers["Accept-Encoding"] ?? "").Contains("gzip"))
            {
                context.Response.AddHeader("Content-Encoding", "gzip");
                using (var gzip = new GZipStream(context.Response.OutputStream, CompressionMode.Compress))
                    gzip.Write(file, 0, file.Length);
            }
            else if (file != null)
                context.Response.OutputStream.Write(file, 0, file.Length);
            context.Response.Close();
        }
    }

    // GameServer [port [httpPort]]: the port defaults to the client's (AppConfig.serverPort, which
    // GAME_SERVER_PORT sets), the HTTP port to GAME_SERVER_HTTP_PORT, else a free one.
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : AppConfig.serverPort;
        int httpPort = int.Parse(args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAME_SERVER_HTTP_PORT") ?? "0");
        var server = new GameServer(port, httpPort);
        Console.WriteLine("GameServer: listening on port {0}, files at {1}", server.port, server.httpUrl);
        Thread.Sleep(Timeout.Infinite);
    }
}
