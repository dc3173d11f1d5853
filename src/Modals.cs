/*
 * Factory methods that build StandardPopupDataModel dialogs from localization keys through the
 * per-scene TranslateScene. One and OneCustom make a single-button popup, translating when a
 * TranslateScene instance exists and using the given strings as they are otherwise. NoYes and
 * CancelOk make two-button popups, trying key-specific button labels first and falling back to
 * shared default labels. The confirming action goes in the same slot of
 * StandardPopupDataModel.Full that the single-button form uses.
 */
using UnityEngine;
using System;

/// <summary>
/// Specification of what a typical notification is.
/// </summary>
public class Modals : StandardPopupDataModel
{
	# region popup one-liner declarations

	public static StandardPopupDataModel One(string title, string message, string buttonLabel, Action buttonAction = null)
	{
		string localizedTitle = title;
		string localizedMessage = message;
		string localizedLabel = buttonLabel;

		if (PerSceneSingleton<TranslateScene>.FindInstance() != null)
		{
			localizedTitle = PerSceneSingleton<TranslateScene>.Instance.Get(title);
			localizedMessage = PerSceneSingleton<TranslateScene>.Instance.Get(message);
            localizedLabel = PerSceneSingleton<TranslateScene>.Instance.Get(buttonLabel);
		}	

		return StandardPopupDataModel.Full(localizedTitle, localizedMessage, null, null, localizedLabel, buttonAction);
	}

	/// <summary>
	/// Create a modal with no extra string
	/// </summary>
	/// <returns>
	/// The one.
	/// </returns>
	/// <param name='localizationCode'>
	/// Localization code.
	/// </param>
	/// <param name='buttonAction'>
	/// Button action.
	/// </param>
	public static StandardPopupDataModel One(string localizationCode, Action buttonAction = null)
	{
		// Builds the three keys from one code, e.g. "quit" gives "quit_title", "quit_message" and
		// "quit_label".
		return One(localizationCode + "_title", localizationCode + "_message", localizationCode + "_label", buttonAction);
	}

	public static StandardPopupDataModel OneCustom(string title, string message, string buttonLabel, Action buttonAction = null)
	{
		return One(title, message, buttonLabel, buttonAction);
	}

    /// <summary>
    /// Reads the TranslateScene instance without the existence check that One performs, and a
    /// non-empty customMessage replaces the translated _message text.
    /// </summary>
    public static StandardPopupDataModel NoYes(string localizationCode, Action yesAction, Action noAction = null, string customMessage = null)
    {
        TranslateScene ts = PerSceneSingleton<TranslateScene>.Instance;

        string title = ts.Get(localizationCode + "_title");

        if (string.IsNullOrEmpty(customMessage))
        {
            customMessage = ts.Get(localizationCode + "_message");
        }

        string yesLabel, noLabel;
        // E.g. code "delete" tries "delete_yes_label" and falls back to "default_yes_label" only
        // when that key is not found.
        if(!ts.TryGet(localizationCode + "_yes_label", out yesLabel)) yesLabel = ts.Get("default_yes_label");
        
        if(!ts.TryGet(localizationCode + "_no_label", out noLabel)) noLabel = ts.Get("default_no_label");
        
        // No takes the slot that One leaves empty, and Yes takes the slot of One's single button.
        return StandardPopupDataModel.Full(title, customMessage, noLabel, noAction, yesLabel, yesAction);
    }

    /// <summary>
    /// Uses TryGet for the title, message and default labels too, so a missing key leaves whatever
    /// TryGet writes to its out value, where NoYes uses Get.
    /// </summary>
    public static StandardPopupDataModel CancelOk(string localizationCode, Action okAction, Action cancelAction = null, string customMessage = null)
    {
        TranslateScene ts = PerSceneSingleton<TranslateScene>.Instance;

        string title;
        ts.TryGet(localizationCode + "_title", out title);

        if (string.IsNullOrEmpty(customMessage))
        {
            ts.TryGet(localizationCode + "_message", out customMessage);
        }

        string okLabel, cancelLabel;
        if (!ts.TryGet(localizationCode + "_ok_label", out okLabel))
            ts.TryGet("default_ok_label", out okLabel);

        if (!ts.TryGet(localizationCode + "_cancel_label", out cancelLabel))
            ts.TryGet("default_cancel_label", out cancelLabel);

        return StandardPopupDataModel.Full(title, customMessage, cancelLabel, cancelAction, okLabel, okAction);
    }
	#endregion
}
