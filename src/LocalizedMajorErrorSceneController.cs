/*
 * Builds and shows one error popup at a time for a MajorErrorManager situation. It translates
 * titles, messages and button labels when a TranslateManager instance is found, and keeps the raw
 * strings otherwise. Handler trims stack-trace text from the message and picks a layout: Retry
 * gets retry and quit buttons, every other situation gets one button, and for Fatal that button
 * quits the application. The shown popup is kept in curPopupModel so the next call can hide it
 * first, and each button action clears that field before it runs.
 */
using UnityEngine;
using System;

/// <summary>
/// Major error manager class for scenes
/// 
/// </summary>
public class LocalizedMajorErrorSceneController : Singleton<LocalizedMajorErrorSceneController>
{
    /// <summary>
    /// Popup this controller has on screen, or null; every button action resets it, so a later
    /// Handler call only hides a popup still tracked here.
    /// </summary>
    private StandardPopupDataModel curPopupModel;

    /// <summary>
    /// Show error handler.
    /// </summary>
    public void Handler(MajorErrorManager.Situation situation, Action doneAction, string code, string message, params object[] args)
    {
        // Default button action: forget the tracked popup, then run the caller's doneAction. It
        // backs the retry button in the Retry case, and the default case replaces it for Fatal.
        Action setCleanup = delegate()
        {
            this.curPopupModel = null;
            doneAction();
        };

        // Clean up final error message - remove things like stack traces etc
        int atIndex = message.IndexOf("\n  at ");
        // Trims only when the stack-trace marker comes after the tenth character: a marker at
        // index 42 keeps the first 42 characters, while one at index 0 leaves the message whole.
        if (atIndex > 10)
        {
            message = message.Substring(0, atIndex);
        }

        // Safety!!
        Singleton<TranslateManager>.Instantiate();
        

        StandardPopupDataModel popup = null;
        switch (situation)
        {
            case MajorErrorManager.Situation.Retry:
            {
                string title = "Try again?";
                string retryLabel = "Retry";
                string quitLabel = "Quit";

                string msg = message;   // non-localized fallback

                // Without a TranslateManager the hard-coded English title and labels and the
                // untranslated message stay; otherwise message is a translation key whose text is
                // formatted with args.
                if (Singleton<TranslateManager>.FindInstance() != null)
                {
                    title = Singleton<TranslateManager>.Instance.Get("major_error_retry_title");
                    retryLabel = Singleton<TranslateManager>.Instance.Get("major_error_retry_label");
                    quitLabel = Singleton<TranslateManager>.Instance.Get("major_error_quit_label");

                    msg = string.Format(Singleton<TranslateManager>.Instance.Get(message), args);
                }

                popup = StandardPopupDataModel.Full(title, msg, retryLabel, setCleanup, quitLabel,
                    () =>
                    {
                        this.curPopupModel = null;
                        QuitUtility.Quit();
                    });
            }
            break;
        default:
            {
                string title = code;
                string msg = message;
                string okLabel = "Ok";

                if (Singleton<TranslateManager>.FindInstance() != null)
                {
                    // The title key is built from code, e.g. code "500" gives the key
                    // "major_error_500_title".
                    title = Singleton<TranslateManager>.Instance.Get("major_error_" + code + "_title");
                    okLabel = Singleton<TranslateManager>.Instance.Get("default_ok_label");

                    // With args, " ({0})" is appended to the translated text so the first arg
                    // shows in parentheses, e.g. an arg of 401 yields "... (401)".
                    if (args.Length > 0)
                    {
                        msg = string.Format(Singleton<TranslateManager>.Instance.Get(message) + " ({0})", args);
                    }
                    else
                    {
                        msg = Singleton<TranslateManager>.Instance.Get(message);
                    }
                }
                
                // Fatal replaces the cleanup, so doneAction is not called: the button quits the
                // application and gets the translated quit label.
                if (situation == MajorErrorManager.Situation.Fatal)
                {
                    setCleanup = () =>
                    {
                        this.curPopupModel = null;
                        QuitUtility.Quit();
                    };

                    if (Singleton<TranslateManager>.FindInstance() != null)
                    {
                        okLabel = Singleton<TranslateManager>.Instance.Get("major_error_quit_label");
                    }
                }

                popup = StandardPopupDataModel.Full(title, msg, null, null, okLabel, setCleanup);
            }
            break;
        }

        // There should not be concurrent error popups.  We'll hide the previous.
        if (this.curPopupModel != null)
        {
            // Hides the earlier popup before the new one is tracked and shown, so only one error
            // popup from this controller stays open.
            PopupManager.Hide(this.curPopupModel);
        }

        // If there is a popup
        if (popup != null)
        {    
            this.curPopupModel = popup;
            PopupManager.Show(popup);
        }
    }
}
