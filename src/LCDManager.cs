using UnityEngine;
using System.Collections;
using LCD;
using LCD.LCDSDK;
using LCD.User;

/// <summary>
/// Event Singleton
/// This class contains logic for Life Cycle Dashboard SDK. It's instance is created and never be destroyed 
/// when APP runs to make sure SDK acts as a single instance by singleton pattern.
/// </summary>
public class LCDManager : MonoBehaviour, EventHandler
{
    public static LCDManager Instance = null;

    public User User;
    public string AccessToken;

    /// <summary>
    /// Network errors are retried automatically up to this many times, then shown as fatal. The
    /// counter resets on pause, resume and each valid session update.
    /// </summary>
    private const int maxRetryCount = 5;
    private int retryCount = 0;

    /// <summary>
    /// Wait until no other systems have control of the LCD.  This should be yielded on (StartCoroutine).
    /// </summary>
    public IEnumerator EnterLCDCriticalSection()
    {
        // This completes at once, so callers yielding on it never wait, and ExitLCDCriticalSection
        // has nothing to release.
        yield break;
    }

    /// <summary>
    /// Let other systems manipulate the UI.
    /// </summary>
    public void ExitLCDCriticalSection()
    {
    }

    ////////////////////////////////////////////////////////////////
    #region MonoBehaviour
    ///<summary>
    /// Unity execution
    /// 
    /// Init SDK and initialize singleton instance
    /// </summary>
    void Awake()
    {
        // Init is handed this object as its EventHandler, so session callbacks can arrive from
        // here on. Instance is assigned only after that.
        LCDSDK.Init(this);
        DontDestroyOnLoad(this);
        Instance = this;
    }


    void OnApplicationPause(bool pauseStatus)
    {
        // A pause arriving before Awake has set Instance is ignored, so the SDK is never paused or
        // resumed before Init.
        if (LCDManager.Instance == null)
        {
            return;
        }

        Log.Debug("LCDManager.OnApplicationPause, pauseStatus = " + pauseStatus);
        if (pauseStatus == true)
        {
            LCDSDK.Pause();
        }
        else
        {
            LCDSDK.Resume();
        }
        // Resuming after a pause starts a fresh retry budget, even after earlier network errors.
        retryCount = 0;
    }

    #endregion



    ////////////////////////////////////////////////////////////////
    #region EventHandler

    public void OnRemoteMessage(string message, string extra)
    {
        Log.Error("LCDManager.OnRemoteMessage, message = " + message + ", extra = " + extra);
    }

    /// <summary>
    /// on event to sdk is process.
    /// </summary>
    /// <param name='process'>
    /// process type
    /// </param>
    public void OnSDKWebViewProcess(SDKWebViewProcess process)
    {
        Log.Debug("LCDManager.OnSDKWebViewProcess, process = " + process);
    }

    private string Translate(string key)
    {
        string value = key;

        // A missing key falls back to the key text itself, so a caller always gets a non-null
        // string to display.
        if (!Singleton<TranslateManager>.Instance.TryGet(key, out value))
        {
            Log.Debug("LCDManager.Translate wants missing localization key from TranslateManager {0}", key);
            value = key;
        }
        return value;
    }

    /// <summary>
    /// on error event to sdk is process.
    /// </summary>
    /// <param name='error'>
    /// LCDError
    /// </param>
    public void OnSessionError(LCDError error)
    {
        LCDError.ErrorType errorType = error.errorType;
        int errorCode = error.errorCode;
        string errorMessage = error.errorMessage;

        switch (errorType)
        {
            // 1 = LCD AuthenticationFailure
            case LCDError.ErrorType.AuthenticationFailure:
                {
                    if (errorCode == 401) // Authentication failure
                    {
                        MajorErrorManager.Show(
                            MajorErrorManager.Situation.Fatal,
                            "lcd_session_auth_error",
                            "lcd_session_auth_error_message",
                            errorCode);
                    }
                    else // Other authentication error
                    {
                        MajorErrorManager.Show(
                            MajorErrorManager.Situation.Fatal,
                            "lcd_session_unexpected_error",
                            "lcd_session_unexpected_error_message",
                            errorCode);
                    }
                }
                break;
            // 0 = LCD NetworkError
            case LCDError.ErrorType.NetworkError:
                {
                    // With maxRetryCount 5, the sixth consecutive network error is the one that
                    // shows the fatal dialog.
                    if (retryCount >= maxRetryCount)
                    {
                        MajorErrorManager.Show(
                            MajorErrorManager.Situation.Fatal,
                            "lcd_session_network_error",
                            "lcd_session_network_error_message",
                            errorCode);
                    }
                    else // Auto retry connect to SDK
                    {
                        // Resume is reused as the reconnect call. A further network error comes
                        // back through this method and uses another retry.
                        LCDSDK.Resume();
                        retryCount += 1;

                        Log.Debug("LCD network error retry # {0}", retryCount);
                    }
                }
                break;

            // 2 = LCD TransactionCancelled
            case LCDError.ErrorType.TransactionCancelled:
                {
                    MajorErrorManager.Show(
                        MajorErrorManager.Situation.Fatal,
                        "lcd_session_cancel_error",
                        "lcd_session_cancel_error_message",
                        errorCode);
                }
                break;

            // Any other error type is only logged, not shown.
            default:
                break;
        }

        Log.Debug("LCDManager.OnSessionError, type = " + errorType + ", code = " + errorCode + ", msg = " + errorMessage);
    }

    /// <summary>
    /// on Session Updated by LCD SDK
    /// </summary>
    /// <param name='accessToken'>
    /// session access token
    /// </param>
    /// <param name='user'>
    /// user info
    /// </param>
    public void OnSessionUpdate(string accessToken, User user)
    {
        Log.Debug("LCDManager.OnSessionUpdate, accessToken received = " + !string.IsNullOrEmpty(accessToken) + ", user.userId = " + user.userId);

        // A userId of -1 means no usable user. The stored User, AccessToken and retry counter stay
        // unchanged.
        if (user.userId != -1)
        {
            User = user;
            AccessToken = accessToken;
            retryCount = 0;
        }
    }

    #endregion
}
