/*
 * Tests the mission HUD in story_1. The constructor boots the client, requests the mission and
 * waits for warm-up, and from then on the tests feed the client their own messages. Deliver writes
 * each message and reads it back through MessageRegistry, so it reaches the game response
 * processor just as decoded network traffic does. Play ends warm-up, sends a snapshot of units and
 * runs frames so buttons and entities appear, and Events sends game events such as damage or
 * defeat. Eye and Indicators set a fixed top-down view, so a unit's position decides whether it is
 * on screen.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TaltaDor.Clock;
using TaltaDor.DataModel;
using TaltaDor.Game;
using Thrift.Protocol;
using UnityEngine;
using Xunit;
using Event = TaltaDor.Game.Event;

// The mission's HUD on the frame loop, in a story mission against the game server's stand-in, held once its
// warm-up has started: the test plays the snapshot and events itself.
public class HudTests : ServerTest
{
    /// <summary>
    /// Used as OwnerId to mark units that belong to the local player.
    /// </summary>
    readonly string me = AppConfig.playerId.ToString();

    public HudTests()
    {
        server.missionStepMs = 60000;
        MissionOverlay.Register();
        Boot();
        SessionManager.Instance.lobbyResponseProcessor.RequestStoryMission("story_1");
        // Every test starts from here, with warm-up started and waited for for up to 10 s.
        Assert.True(EngineLoop.RunUntil(() => GameManager.Instance.CurrentGameStatus == GameManager.GameStatus.WarmupStarted, 10f));
    }

    public override void Dispose()
    {
        // The latency test sets the network stat flag, so it is reset here after the base
        // teardown.
        base.Dispose();
        AppConfig.enableNetworkStatDisplay = false;
    }

    void Deliver(TBase body)
    {
        // The message is written to a buffer and the buffer is rewound to 0 before reading, or
        // Read would start at the end of the written bytes.
        var frame = new MemoryStream();
        MessageRegistry.Write(frame, body);
        frame.Position = 0;
        SessionManager.Instance.gameResponseProcessor.ProcessMessage(MessageRegistry.Read(frame));
    }

    // Positions in the wire's hundredths: x, then z.
    static Entity Unit(short id, string skin, string owner, int x, int z, int stamina = 100)
    {
        // Y carries z on the wire. Stamina is also the maximum, so every unit starts at full.
        return new Entity { Id = id, SkinId = skin, OwnerId = owner, Position = new Position { X = (short)x, Y = (short)z }, Stamina = stamina, MaxStamina = stamina };
    }

    void Play(params Entity[] entities)
    {
        // Warm-up must end before the snapshot. Three frames then let the HUD and entities spawn.
        Deliver(new WarmUpEnded());
        Deliver(new Snapshot { Entities = entities.ToList() });
        EngineLoop.Run(3, 0.1f);
    }

    void Events(params Event[] events)
    {
        Deliver(new EventList { Events = events.ToList() });
    }

    // Looks straight down from 10 units up at the origin: x from -8.9 to 8.9 and z from -5 to 5 are seen.
    static Camera Eye()
    {
        // The MainCamera tag lets code that looks for the main camera find this one.
        var cam = new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 10, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        return cam;
    }

    static TargetIndicatorManager Indicators(int count)
    {
        Eye();
        var marker = new GameObject("marker");
        marker.AddComponent<Animator>();
        marker.AddComponent<MeshRenderer>();
        TargetIndicator prefab = marker.AddComponent<TargetIndicator>();
        var manager = new GameObject("indicators").AddComponent<TargetIndicatorManager>();
        // One prefab serves every group, each of which gets `count` indicators.
        manager.allyIndicator = manager.minionIndicator = manager.bossIndicator = manager.defendObjectiveIndicator = manager.interactiveIndicator = prefab;
        manager.allyIndicatorCount = manager.defendObjectiveIndicatorCount = manager.interactiveIndicatorCount = count;
        manager.indicatorHideDistance = 5;
        // Three separate Material objects, so assertions can tell danger from critical by
        // reference.
        manager.defendObjectiveNormal = new Material((Shader)null);
        manager.defendObjectiveDanger = new Material((Shader)null);
        manager.defendObjectiveCritical = new Material((Shader)null);
        // One frame lets the manager create its indicators.
        EngineLoop.Step(0.1f);
        return manager;
    }

    static List<short> Shown(IntentEntity.Type type)
    {
        // Counts an indicator only when it has a target and its animator is in the "show" state.
        // The ids are sorted.
        return Object.FindObjectsOfType<TargetIndicator>().Where(i => i.target != null && i.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("show"))
            .Select(i => i.target.GetComponent<IntentEntity>()).Where(e => e.type == type).Select(e => e.entityId).OrderBy(id => id).ToList();
    }

    [Fact]
    public void AHeroButtonShowsItsHeroCoolsDownInRealTimeHeldByAPauseAndDimsWhenItDies()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        GUIHeroImp hero = Object.FindObjectOfType<GUIHeroImp>();
        Assert.Equal(Model.Instance.Skins["knight_01_r1"].IconAtlas, hero.avatar.GetComponent<UISprite>().atlas.name);
        Assert.Equal(1, hero.GetEntityId());

        // The timer is 2 s. After 0.5 s the game pauses for 5 s and then runs 1 s more, so 1.5 s
        // of unpaused time have passed and the button is still off. After another 0.6 s, 2.1 s in
        // total, it is back on.
        hero.StartTimer(2);
        EngineLoop.Run(5, 0.1f);
        GameManager.Instance.OnMissionPaused(true);
        EngineLoop.Run(50, 0.1f);
        GameManager.Instance.OnMissionPaused(false);
        EngineLoop.Run(10, 0.1f);
        Assert.False(hero.IsEnabled());
        EngineLoop.Run(6, 0.1f);
        Assert.True(hero.IsEnabled());

        Events(new Event { EntityId = 1, Type = EventType.Damage, Stamina = 25 });
        EngineLoop.Run(5, 0.1f);
        Assert.Equal(270, hero.healthBar.arcStart);
        Events(new Event { EntityId = 1, Type = EventType.Defeat });
        // Defeat dims the button at once, with no frame in between.
        Assert.True(hero.deadSprite.activeSelf);
        Assert.Equal(hero.deadColor, hero.avatar.GetComponent<UISprite>().color);
    }

    [Fact]
    public void AHeroButtonWithNoTimerSpriteIsStillDisabledByAPause()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        GUIHeroImp hero = Object.FindObjectOfType<GUIHeroImp>();
        // The test removes the timer sprite to show that pausing does not depend on it.
        hero.timerSprite = null;

        GameManager.Instance.OnMissionPaused(true);
        Assert.False(hero.IsEnabled());
    }

    [Fact]
    public void ALaterCooldownReplacesTheRunningOneOnSkillAndHeroButtons()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        GUISkillImp skill = Object.FindObjectOfType<GUISkillImp>();
        GUIHeroImp hero = Object.FindObjectOfType<GUIHeroImp>();
        skill.StartTimer(1, 0);
        hero.StartTimer(1);
        EngineLoop.Run(5, 0.1f);
        // After 0.5 s the 1 s timers are restarted with 3 s. After 1.0 s more, the first timers
        // would have ended but both buttons are still off. After another 2.5 s, 3.5 s into the new
        // timers, both are on again.
        skill.StartTimer(3, 0);
        hero.StartTimer(3);
        EngineLoop.Run(10, 0.1f);

        Assert.False(skill.collider.enabled);
        Assert.False(hero.IsEnabled());
        EngineLoop.Run(25, 0.1f);
        Assert.True(skill.collider.enabled);
        Assert.True(hero.IsEnabled());
    }

    [Fact]
    public void ASkillButtonsTapIsDebouncedSendsPlayerSkillAndItsActivationSweepsTheCooldown()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        GUISkillImp skill = Object.FindObjectOfType<GUISkillImp>();
        int taps = 0;
        skill.SkillChosen += sender => taps++;
        skill.gameObject.SendMessage("OnSkillSelected", SendMessageOptions.RequireReceiver);
        EngineLoop.Step(0.1f);
        // A second tap one frame later is not counted.
        skill.gameObject.SendMessage("OnSkillSelected", SendMessageOptions.RequireReceiver);
        Assert.Equal(1, taps);

        // The cooldown starts when the activation comes back, so the test waits in 0.01 s steps
        // until the timer shows.
        Assert.True(EngineLoop.RunUntil(() => skill.timer.gameObject.activeSelf, 5f, 0.01f));
        EngineLoop.Run(200, 0.01f);
        Assert.InRange(skill.cover.fillAmount, 0.4f, 0.6f);
        Assert.False(skill.collider.enabled);
        EngineLoop.Run(110, 0.01f);
        Assert.Equal(0, skill.cover.fillAmount);
        Assert.True(skill.collider.enabled);
    }

    [Fact]
    public void ATapOnAHeroButtonSendsPlayerSelectEntity()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        Object.FindObjectOfType<GUIHeroImp>().gameObject.SendMessage("OnHeroSelected", SendMessageOptions.RequireReceiver);

        Assert.True(EngineLoop.RunUntil(() => EntityManager.Instance.GetEntity(1).transform.position == new Vector3(4.5f, 0, 0), 5f));
    }

    [Fact]
    public void TestGameImpAnswersADeathWithObserveAndHostsTestButtons()
    {
        // A standalone GUI that needs none of the mission set up by the constructor.
        var gui = new GameObject("gui").AddComponent<TestGameImp>();
        GUIGameInterface.LocalPlayerAnswer? answer = null;
        // The answer is set without running any frame.
        gui.LocalPlayerDied(15, 15).SetDoneProc(f => answer = f.value);
        GUIHeroInterface hero = gui.AddHero();
        GUISkillInterface skill = gui.AddSkill();

        Assert.Equal(GUIGameInterface.LocalPlayerAnswer.Observe, answer);
        // Names are numbered across heroes and skills in the order they are added.
        Assert.Equal(new[] { "GUI001", "GUI002" }, new[] { hero.name, skill.name });
        Assert.IsType<TestSkillImp>(skill);
    }

    [Fact]
    public void TheAllyGroupMarksOnlyAlliesOffScreenAndAtMostSix()
    {
        Indicators(8);
        // Unit 2 at x 2 is on screen. Units 3 to 9 stand at x 15 and z 3 to 9, all off screen.
        Play(new[] { Unit(1, "knight_01_r1", me, 0, 0), Unit(2, "ogre_01_r1", "2", 200, 0) }
            .Concat(Enumerable.Range(3, 7).Select(i => Unit((short)i, "ogre_01_r1", i.ToString(), 1500, i * 100))).ToArray());

        // Seven off-screen allies are present and eight indicators exist, but only the first six,
        // 3 to 8, are shown.
        Assert.Equal(new short[] { 3, 4, 5, 6, 7, 8 }, Shown(IntentEntity.Type.Ally));
    }

    [Fact]
    public void AnObjectivesMarkerTurnsDangerThenCriticalAndIsReleasedWhenDestroyed()
    {
        TargetIndicatorManager manager = Indicators(1);
        // A 20-stamina objective at x 15, off screen, which takes the single indicator.
        Play(Unit(1, "knight_01_r1", me, 0, 0), Unit(50, "crate", "objectives", 1500, 0, 20));
        TargetIndicator marker = Object.FindObjectsOfType<TargetIndicator>().Single(i => i.target != null);
        Renderer look = marker.GetComponent<Renderer>();

        // Stamina falls to 12 and turns the marker to danger, then to 6 and turns it to critical.
        Events(new Event { EntityId = 50, Type = EventType.Damage, Stamina = 12 });
        Assert.Equal(manager.defendObjectiveDanger, look.sharedMaterial);
        Events(new Event { EntityId = 50, Type = EventType.Damage, Stamina = 6 });
        Assert.Equal(manager.defendObjectiveCritical, look.sharedMaterial);
        // After despawn and one frame, the marker has lost its target and plays "hide".
        Events(new Event { EntityId = 50, Type = EventType.Despawn });
        EngineLoop.Step(0.1f);
        Assert.Null(marker.target);
        Assert.True(marker.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("hide"));
    }

    [Fact]
    public void TheInteractiveGroupPointsAtTheNearestOffScreenNonPickups()
    {
        Indicators(2);
        // Medkits at x 10, 30 and 20, and one at z 9. All four are off screen.
        Play(Unit(1, "knight_01_r1", me, 0, 0), Unit(60, "medkit", "world", 1000, 0), Unit(61, "medkit", "world", 3000, 0),
            Unit(62, "medkit", "world", 2000, 0), Unit(63, "medkit", "world", 0, 900));
        // Unit 63 is marked as a pickup, so it is left out.
        EntityManager.Instance.GetEntity(63).GetComponent<InteractiveEntity>().isPickup = true;
        EngineLoop.Run(2, 0.1f);

        // With two indicators, the nearest non-pickups, 60 and 62, are shown, and 61 at x 30 is
        // not.
        Assert.Equal(new short[] { 60, 62 }, Shown(IntentEntity.Type.Interactive));
    }

    [Fact]
    public void TheFollowCameraTrailsThePlayerWhilePlayingAndTheOverrideEasesOntoItAtTheEnd()
    {
        Camera cam = Eye();
        // The camera is tilted to 45° so that its distance along forward can be measured.
        cam.transform.rotation = Quaternion.Euler(45, 0, 0);
        TargetFollower follower = cam.gameObject.AddComponent<TargetFollower>();
        cam.gameObject.AddComponent<TargetFollowerOverride>();
        Play(Unit(1, "knight_01_r1", me, 300, 0));
        EngineLoop.Run(100, 0.1f);
        Vector3 player = new Vector3(3, 0, 0);
        // The player stands at x 3. While playing, the camera sits 20 units back along its forward
        // from the player.
        Assert.True(Vector3.Distance(player - 20 * cam.transform.forward, cam.transform.position) < 0.1f);

        Deliver(new MissionEnds(true) { MissionRewards = new Dictionary<long, Rewards>(), DamageDone = new Dictionary<long, int>() });
        EngineLoop.Run(100, 0.1f);
        // After the mission ends, the override eases the camera to 7 units from the player.
        Assert.True(Vector3.Distance(player - 7 * cam.transform.forward, cam.transform.position) < 0.2f);
        Assert.False(follower.stopFollow);
        Object.DestroyImmediate(cam.gameObject); // while the session it unsubscribes from is still there
    }

    [Fact]
    public void APvpSpectatorsTapFollowsTheClosestLivingEntity()
    {
        Camera cam = Eye();
        TargetFollower follower = cam.gameObject.AddComponent<TargetFollower>();
        cam.gameObject.AddComponent<PvpDeathCamController>();
        Play(Unit(100, "grunt_01_r1", "enemies", 100, 0), Unit(101, "grunt_01_r1", "enemies", 400, 0), Unit(102, "grunt_01_r1", "enemies", 600, 0));
        // Unit 102 is defeated, so the press has to settle on a living entity, and 101 is the one
        // expected.
        Events(new Event { EntityId = 102, Type = EventType.Defeat });
        Input.Press(new Vector3(1072, 360, 0));
        EngineLoop.Step(0.1f);

        Assert.Equal(EntityManager.Instance.GetEntity(101).transform, follower.forceTarget);
    }

    [Fact]
    public void WaveAnnouncementsShowTheirLinesThroughTheHudAtLeastFourAndAHalfSecondsApart()
    {
        Play(Unit(1, "knight_01_r1", me, 0, 0));
        UILabel status = GUIOverlayController.Instance.missionStatus;
        Deliver(new WaveAnnounce { WaveId = "story_1_wave_1" });
        Deliver(new WaveAnnounce { WaveId = "story_1_wave_2" });
        // The first line shows within 1 s. It is cleared by 4 s and the second line appears at 5
        // s.
        EngineLoop.Run(10, 0.1f);
        Assert.Equal("Here they come!", status.text);
        EngineLoop.Run(30, 0.1f);
        Assert.Equal("", status.text);
        EngineLoop.Run(10, 0.1f);
        Assert.Equal("The warlord!", status.text);
    }

    [Fact]
    public void LatencyColoursItsTextByLatencyAndGoesWhenTheNetworkOverlayIsOff()
    {
        // Created while the network overlay flag is still off, and without a GUIText.
        GameObject off = new GameObject("latency");
        off.AddComponent<Latency>();
        AppConfig.enableNetworkStatDisplay = true;
        GUIText text = new GameObject("latency").AddComponent<GUIText>();
        text.gameObject.AddComponent<Latency>();
        var colours = new List<Color>();
        foreach (long latency in new long[] { 100, 250, 400 })
        {
            // ClientTime is set `latency` milliseconds in the past, which gives a measured delay
            // of about that amount.
            Deliver(new HeartbeatResponse { ClientTime = System.DateTime.UtcNow.Ticks / System.TimeSpan.TicksPerMillisecond - latency });
            EngineLoop.Step(0.1f);
            colours.Add(text.material.color);
        }

        // 100 ms shows green, 250 ms yellow and 400 ms red.
        Assert.Equal(new[] { Color.green, Color.yellow, Color.red }, colours);
        Assert.StartsWith("UDP: ", text.text);
        // Unity's == reports the destroyed object as null.
        Assert.True(off == null);
    }
}
