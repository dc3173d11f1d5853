/*
 * Tests of how LCDManager responds to session events raised through LCDSDK, plus the NGUI web
 * view's calls into its plugin. OpenScene registers a popup scene that holds only a controller and
 * its message label, then creates the manager. Every session test calls it first. Error raises a
 * session error and steps once, so any major-error popup has loaded before the test looks for it.
 * Network errors are retried, with the SDK resumed, up to five times, and the sixth is fatal. An
 * authentication failure is fatal at once. An application pause and resume also resets the retry
 * count.
 */
using System.Linq;
using System.Reflection;
using LCD;
using LCD.LCDSDK;
using UnityEngine;
using Xunit;

// The account SDK's session, as the boot scene's LCDManager keeps it, and the web view over a widget.
public class SdkTests : EngineTest
{
    /// <summary>
    /// Set by OpenScene. It is the manager whose state the session tests read.
    /// </summary>
    LCDManager lcd;

    void OpenScene()
    {
        // The major-error popup's scene: its controller and the message it shows.
        Application.levels["StandardPopupScene"] = () =>
            new GameObject("StandardPopup").AddComponent<MyStandardPopup>().message = new GameObject("Message").AddComponent<UILabel>();
        lcd = new GameObject("LCD").AddComponent<LCDManager>();
    }

    static void Error(LCDError.ErrorType type, int code)
    {
        // The popup text asserted later is a key followed by the code in parentheses, so this
        // error message does not appear in it.
        LCDSDK.RaiseSessionError(new LCDError { errorType = type, errorCode = code, errorMessage = "failed" });
        EngineLoop.Step(0.1f);
    }

    /// <summary>
    /// Returns null while no major-error popup exists.
    /// </summary>
    static StandardPopupController Popup() { return Object.FindObjectOfType<StandardPopupController>(); }

    [Fact]
    public void ASessionUpdateKeepsAValidTokenAndUserAndIgnoresAUserOfMinusOne()
    {
        OpenScene();
        var user = new LCD.User.User { userId = 42 };
        LCDSDK.RaiseSessionUpdate("token-1", user);
        // The second update has userId -1, so it is ignored, and the token from the first update
        // stays as well.
        LCDSDK.RaiseSessionUpdate("token-2", new LCD.User.User { userId = -1 });

        Assert.Same(lcd, LCDManager.Instance);
        Assert.Equal("token-1", lcd.AccessToken);
        Assert.Same(user, lcd.User);
    }

    [Fact]
    public void NetworkErrorsResumeTheSdkAndTheSixthIsFatal()
    {
        OpenScene();
        for (int i = 0; i < 5; i++)
        {
            // The SDK is paused before each error, so that resuming it shows the error was
            // retried.
            LCDSDK.Pause();
            Error(LCDError.ErrorType.NetworkError, 0);
            Assert.False(LCDSDK.paused);
            Assert.Null(Popup());
        }
        LCDSDK.Pause();
        // The sixth network error leaves the SDK paused. It opens a fatal popup whose right button
        // quits.
        Error(LCDError.ErrorType.NetworkError, 0);

        Assert.True(LCDSDK.paused);
        Assert.Equal("lcd_session_network_error_message (0)", Popup().message.text);
        Popup().OnRightButton();
        Assert.True(EngineLoop.hasQuit);
    }

    [Fact]
    public void AnAuthenticationFailureIsFatalAtOnce()
    {
        OpenScene();
        Error(LCDError.ErrorType.AuthenticationFailure, 401);

        Assert.Equal("lcd_session_auth_error_message (401)", Popup().message.text);
        Popup().OnRightButton();
        Assert.True(EngineLoop.hasQuit);
    }

    [Fact]
    public void APausePausesTheSdkAndAResumeResumesItAndResetsTheRetries()
    {
        OpenScene();
        // These errors are raised without pausing first, but they still count toward the limit of
        // five.
        for (int i = 0; i < 5; i++) Error(LCDError.ErrorType.NetworkError, 0);
        lcd.gameObject.SendMessage("OnApplicationPause", true);
        Assert.True(LCDSDK.paused);
        lcd.gameObject.SendMessage("OnApplicationPause", false);
        Assert.False(LCDSDK.paused);

        // The retries start over: the next network error is retried, not fatal.
        LCDSDK.Pause();
        Error(LCDError.ErrorType.NetworkError, 0);
        Assert.False(LCDSDK.paused);
        Assert.Null(Popup());
    }

    [Fact]
    public void AWebViewOpensItsPageOverTheWidgetAndLowersTheFrameRateWhileShown()
    {
        // The UI camera draws layer 5 and shows a world unit as a pixel, centred on the screen (1280x720).
        GameObject camera = new GameObject("UICamera");
        // An orthographic size of 360 makes the view 720 units tall. On a 1280x720 screen, that is
        // one unit per pixel.
        camera.AddComponent<Camera>().orthographicSize = 360f;
        // 1 << 5 selects layer 5 only. The other camera draws only layer 0, so the UI camera is
        // the only one that sees the page.
        camera.GetComponent<Camera>().cullingMask = 1 << 5;
        new GameObject("Other camera").AddComponent<Camera>().cullingMask = 1;
        GameObject page = new GameObject("News");
        page.layer = 5;
        // The page's centre, at (100, 50) from the screen centre, is pixel (740, 410) from the
        // bottom left. A 400x200 view then gives margins of left 540, top 720-410-100 = 210, right
        // 1280-940 = 340 and bottom 310.
        page.transform.position = new Vector3(100f, 50f, 10f);
        WebView_NGUI view = page.AddComponent<WebView_NGUI>();
        view.defaultUrl = "http://news.localhost/";
        view.width = 400;
        view.height = 200;
        Application.targetFrameRate = 60;
        EngineLoop.Step(0.1f);

        page.SendMessage("OnEndTransitionIn", SendMessageOptions.RequireReceiver);
        // While the view is shown, the frame rate drops from 60 to 15. Starting the transition out
        // restores 60.
        Assert.Equal(15, Application.targetFrameRate);
        page.SendMessage("OnBeginTransitionOut", SendMessageOptions.RequireReceiver);
        Assert.Equal(60, Application.targetFrameRate);

        // The plugin object is read by reflection from the private webView field of
        // WebViewObjectAndroid. Its calls list holds each call's name and arguments.
        var plugin = (AndroidJavaObject)typeof(WebViewObjectAndroid).GetField("webView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.WebView);
        // The view is hidden when it is created, loads its URL, is shown at the offsets worked out
        // above, and is hidden again.
        Assert.Equal(new[] { "SetVisibility False", "RequestURL http://news.localhost/", "SetVisibility True", "SetOffset 540 210 340 310", "SetVisibility False" },
            plugin.calls.Select(c => c.Key + " " + string.Join(" ", c.Value)));
        Assert.True(view.WebView.IsReady());

        // A view shown before it is created appears once it is, and hiding it restores the game's own rate.
        Application.targetFrameRate = 30;
        // This view has no default URL, so it never requests one. Its visibility is set before its
        // first step creates it.
        WebView_NGUI early = page.AddComponent<WebView_NGUI>();
        early.width = 400;
        early.height = 200;
        early.ViewVisible = true;
        EngineLoop.Step(0.1f);
        early.ViewVisible = false;
        // Hiding the view restores 30, the rate set before it was shown, rather than 60.
        Assert.Equal(30, Application.targetFrameRate);
        plugin = (AndroidJavaObject)typeof(WebViewObjectAndroid).GetField("webView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(early.WebView);
        Assert.Equal(new[] { "SetVisibility True", "SetOffset 540 210 340 310", "SetVisibility False" },
            plugin.calls.Select(c => c.Key + " " + string.Join(" ", c.Value)));
    }
}
