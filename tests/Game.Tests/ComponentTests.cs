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

        EngineLoop.Run(10, 0.1f);
        Assert.Equal(120f, go.transform.localEulerAngles.y, 2);
        EngineLoop.Run(30, 0.1f);
        Assert.Equal(30f, go.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void GestaltReadsThePlatformWhenItAwakes()
    {
        Gestalt.osType = Gestalt.OSType.Android | Gestalt.OSType.iPhone;
        Assert.True(Gestalt.IsAndroid && Gestalt.IsIPhone);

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
        Assert.Equal("(3, -2)", go.GetComponent<TextMesh>().text);
    }
}
