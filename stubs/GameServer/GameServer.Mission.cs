// Part of the game server's stand-in: the mission server, a plain stand-in of the game's. A story mission
// or a matchmaking request becomes a game with its own id and join token (MatchResult); the player joins
// it on another connection with that token, is sent the bots' squads, and does the UDP handshake against
// the server's UDP port. Once the player's arena is ready the mission plays itself out: warm-up, a
// snapshot of the squad and of the enemies its waves bring, a wave announcement, then events in which the
// squad hurts and defeats each enemy in turn, and MissionEnds with the damage done and the rewards. A hero
// the player picks moves to the front, and a skill the player uses is activated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TaltaDor.DataModel;
using TaltaDor.Game;
using TaltaDor.Matchmaking;
using TaltaDor.Profile;
using TaltaDor.StoryMode;
using TaltaDor.UdpHandshake;

public partial class GameServer
{
    class Game
    {
        internal string id, token, waveGroupId;
        internal bool story;
        internal long playerId;
    }

    private readonly Dictionary<string, Game> games = new Dictionary<string, Game>();
    private readonly Dictionary<Client, Game> joined = new Dictionary<Client, Game>();
    // The clients whose UDP datagram is awaited, by the nonce they were given.
    private readonly Dictionary<long, Client> nonces = new Dictionary<long, Client>();
    private readonly Random random = new Random();
    private UdpClient udp;
    // How long the mission waits between its steps, and for a client's datagram.
    public int missionStepMs = 300;
    public int udpWaitMs = 2000;

    private void ServeMissions()
    {
        udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        Background(ReceiveDatagrams);
        On<StartStoryMissionRequest>((client, request) =>
        {
            StoryMission mission;
            model.StoryMissions.TryGetValue(request.MissionId, out mission);
            client.Send(new StartStoryMissionResponse { Success = mission != null });
            if (mission != null)
                client.Send(NewGame(client, request.MissionId, mission.WaveGroupId, true, null));
        });
        On<MatchmakingRequest>((client, request) =>
        {
            Mission mission;
            model.Missions.TryGetValue(request.MissionId, out mission);
            client.Send(new MatchmakingResponse { Success = mission != null });
            if (mission != null)
                client.Send(NewGame(client, request.MissionId, mission.WaveGroupId, false, new Dictionary<long, List<CharacterState>> { { client.playerId, Squad(client.playerId) } }));
        });
        On<JoinGameRequest>((client, request) =>
        {
            Game game;
            bool ok = games.TryGetValue(request.GameId, out game) && game.token == request.Token && game.playerId == request.PlayerId;
            if (!ok)
            {
                client.Send(new JoinGameResponse { Success = false });
                return;
            }
            client.playerId = request.PlayerId;
            lock (joined)
                joined[client] = game;
            // One bot squad, sent ahead so the mission's load finds it: the heroes the player doesn't have.
            var bots = model.Skins.Values.Where(skin => model.Characters[skin.CharacterId].CharacterType == CharacterType.Hero && !profiles[game.playerId].Characters.ContainsKey(skin.CharacterId)).Take(1);
            client.Send(new MatchResult { Success = true, GameId = game.id, Squads = new Dictionary<long, List<CharacterState>> { { -1, bots.Select(skin => new CharacterState { CharacterId = skin.CharacterId }).ToList() } } });
            client.Send(new JoinGameResponse { Success = true });
            client.Send(new GameInfo());
        });
        On<UdpHello>((client, request) =>
        {
            long nonce = random.Next();
            lock (nonces)
                nonces[nonce] = client;
            client.Send(new UdpHello { Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port, Nonce = nonce });
            new Timer(state =>
            {
                lock (nonces)
                    if (!nonces.Remove(nonce))
                        return;
                client.Send(new UdpFail());
            }, null, udpWaitMs, Timeout.Infinite);
        });
        On<ArenaReadyRequest>((client, request) =>
        {
            client.Send(new ArenaReadyResponse());
            Game game;
            lock (joined)
                joined.TryGetValue(client, out game);
            if (game != null)
                Background(() => PlayMission(client, game));
        });
        On<ReviveSquadRequest>((client, request) => client.Send(new ReviveSquadResponse { Success = request.BattleEnergy > 0 }));
        // The hero the player picks steps to the squad's front; a skill the player uses is activated.
        On<PlayerSelectEntity>((client, request) => client.Send(new EventList { Events = new List<Event> { new Event { EntityId = request.EntityId, Type = EventType.Move, Position = At(450, 0) } } }));
        On<PlayerSkill>((client, request) => client.Send(new EventList { Events = new List<Event> { new Event { EntityId = request.EntityId, Type = EventType.ActivateSkill, SkillId = request.SkillId } } }));
    }

    private MatchResult NewGame(Client client, string missionId, string waveGroupId, bool story, Dictionary<long, List<CharacterState>> squads)
    {
        var game = new Game { id = "game_" + (games.Count + 1), token = Guid.NewGuid().ToString("N"), waveGroupId = waveGroupId, story = story, playerId = client.playerId };
        games[game.id] = game;
        var match = new MatchResult { Success = true, GameId = game.id, MissionId = missionId, Token = game.token };
        if (squads != null)
            match.Squads = squads;
        return match;
    }

    private List<CharacterState> Squad(long playerId)
    {
        Profile profile = profiles[playerId];
        return profile.Squad.Select(id => profile.Characters[id]).ToList();
    }

    private void ReceiveDatagrams()
    {
        while (true)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            UdpHello hello;
            try
            {
                hello = MessageRegistry.Read(new MemoryStream(udp.Receive(ref from))).body as UdpHello;
            }
            catch (EndOfStreamException)
            {
                continue;
            }
            catch (Exception)
            {
                return;
            }
            Client client = null;
            lock (nonces)
                if (hello != null && nonces.TryGetValue(hello.Nonce, out client))
                    nonces.Remove(hello.Nonce);
            if (client != null)
                client.Send(new UdpReceived());
        }
    }

    private static Position At(int x, int y)
    {
        return new Position { X = (short)x, Y = (short)y };
    }

    private void PlayMission(Client client, Game game)
    {
        try
        {
            client.Send(new WarmUpStarted());
            Thread.Sleep(missionStepMs);
            client.Send(new WarmUpEnded());
            string owner = game.playerId.ToString();
            var squad = Squad(game.playerId).Select((hero, i) => new Entity { Id = (short)(i + 1), SkinId = model.Skins.Values.First(skin => skin.CharacterId == hero.CharacterId).SkinId, OwnerId = owner, Position = At(i * 100, 0), Stamina = 100, MaxStamina = 100 }).ToList();
            List<MissionWave> waves;
            (game.story ? model.StoryMissionWaves : model.MissionWaves).TryGetValue(game.waveGroupId, out waves);
            waves = waves ?? new List<MissionWave>();
            var enemies = waves.SelectMany(wave => Enumerable.Repeat(wave.EntityTypeIds, wave.UnitCount).SelectMany(ids => ids))
                .Select((skinId, i) => new Entity { Id = (short)(100 + i), SkinId = skinId, OwnerId = "enemies", Position = At(500, i * 100), Stamina = 40, MaxStamina = 40 }).ToList();
            client.Send(new Snapshot { Entities = squad.Concat(enemies).ToList() });
            client.Send(new PlayerStatus { PlayerId = game.playerId, State = PlayerState.Playing });
            if (waves.Count > 0)
                client.Send(new WaveAnnounce { WaveId = waves[0].WaveId });
            int damage = 0, sequence = 0;
            foreach (Entity enemy in enemies)
            {
                Thread.Sleep(missionStepMs);
                client.Send(new EventList { SequenceNumber = new SequenceNumber { Value = ++sequence }, Events = new List<Event> {
                    new Event { EntityId = squad[0].Id, Type = EventType.Move, Position = At(450, enemy.Position.Y) },
                    new Event { EntityId = enemy.Id, Type = EventType.Damage, Stamina = enemy.Stamina / 2 } } });
                Thread.Sleep(missionStepMs);
                client.Send(new EventList { SequenceNumber = new SequenceNumber { Value = ++sequence }, Events = new List<Event> {
                    new Event { EntityId = enemy.Id, Type = EventType.Defeat, Stamina = 0 },
                    new Event { EntityId = enemy.Id, Type = EventType.Despawn } } });
                damage += enemy.Stamina;
            }
            Thread.Sleep(missionStepMs);
            var byPlayer = new Dictionary<string, int> { { squad[0].SkinId, damage } };
            client.Send(new MissionEnds(true)
            {
                MissionRewards = new Dictionary<long, Rewards> { { game.playerId, new Rewards() } },
                DamageDone = new Dictionary<long, int> { { game.playerId, damage } },
                SkillDamageDone = new Dictionary<long, Dictionary<string, int>> { { game.playerId, byPlayer } },
                AutoDamageDone = new Dictionary<long, Dictionary<string, int>> { { game.playerId, new Dictionary<string, int>() } }
            });
        }
        catch (Exception e)
        {
            Console.WriteLine("GameServer: mission {0} ended: {1}", game.id, e.Message);
        }
    }
}
