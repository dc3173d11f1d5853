/*
 * Drives game components through the stub engine loop and checks what they show or change. Each
 * test builds its own GameObjects and advances time with EngineLoop.Step or Run, whose float
 * argument is the length of each frame in seconds, as the rotator's numbers show. Tests that set
 * static AppConfig flags set them back to false afterwards, because those flags outlive the test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : EngineTest
{
    [Fact]
    public void SimpleRotatorTurnsAtSpinRateDegreesASecondAboutY()
    {
        var go = new GameObject("spinner");
        go.transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
        go.AddComponent<SimpleRotator>().spinRate = 90f;

        // Ten frames of 0.1 s give 1 s at 90 degrees a second, so 30 + 90 = 120.
        EngineLoop.Run(10, 0.1f);
        Assert.Equal(120f, go.transform.localEulerAngles.y, 2);
        // Thirty more frames add 270 degrees, reaching 390, which eulerAngles wraps to 30.
        EngineLoop.Run(30, 0.1f);
        Assert.Equal(30f, go.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void GestaltReadsThePlatformWhenItAwakes()
    {
        Gestalt.osType = Gestalt.OSType.Android | Gestalt.OSType.iPhone;
        Assert.True(Gestalt.IsAndroid && Gestalt.IsIPhone);

        // The asserts below expect that reading Instance replaces the OSType flags set by hand
        // above.
        Assert.NotNull(Gestalt.Instance);
        Assert.True(Gestalt.IsEmulator);
        Assert.False(Gestalt.IsAndroid);
        Assert.Equal(Gestalt.Platform.DesktopEmulator, Gestalt.platform);
        Assert.Equal(Application.persistentDataPath, Gestalt.persistentDataPath);
        Assert.Equal(Gestalt.Platform.Droid, Gestalt.GuessCurrentPlatform(Gestalt.Platform.Current));
    }

    [Fact]
    public void CoordVisUpdaterShowsTheGroundCoordinates()
    {
        var go = new GameObject("marker");
        go.AddComponent<CoordVisUpdater>();
        go.transform.position = new Vector3(3f, 9f, -2f);

        EngineLoop.Step(0.1f);
        // Only x and z of the position are shown; the height y is dropped.
        Assert.Equal("(3, -2)", go.GetComponent<TextMesh>().text);
    }

    // With the setting on, the counter shows the rate over each half second: green from 60, between red
    // and yellow below 30.
    [Fact]
    public void FpsShowsTheFrameRateInItsColour()
    {
        AppConfig.enableFPS = true;
        try
        {
            FPS fps = new GameObject("fps").AddComponent<FPS>();
            EngineLoop.Run(40, 1f / 60f);
            Assert.True(fps.Current > 60f);
            Assert.Equal(new KeyValuePair<string, Color>(string.Format("{0:F2} FPS", fps.Current), Color.green), GUILayout.labelsThisFrame.Single());
            // Frames of 0.1 s give 10 FPS, so the colour is a third of the way from red to yellow:
            // green near 0.333, red still 1.
            EngineLoop.Run(10, 0.1f);
            Assert.Equal(10f, fps.Current, 1);
            Color shown = GUILayout.labelsThisFrame.Single().Value;
            Assert.Equal(Color.Lerp(Color.red, Color.yellow, fps.Current / 30f).g, shown.g, 3);
            Assert.Equal(1f, shown.r);
        }
        finally
        {
            AppConfig.enableFPS = false;
        }
    }

    [Fact]
    public void MusicManagerTurnsItsObjectOffWhenMusicIsDisabled()
    {
        AppConfig.disableMusic = true;
        var music = new GameObject("music");
        music.AddComponent<MusicManager>();
        EngineLoop.Step(0.1f);
        AppConfig.disableMusic = false;
        Assert.False(music.activeSelf);
    }
}
