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
		string t = title;
		string m = message;
		string b = buttonLabel;

		// Without a TranslateScene in the scene, the arguments are shown as raw text.
		if (PerSceneSingleton<TranslateScene>.FindInstance() != null)
		{
			t = PerSceneSingleton<TranslateScene>.Instance.Get(title);
			m = PerSceneSingleton<TranslateScene>.Instance.Get(message);
            b = PerSceneSingleton<TranslateScene>.Instance.Get(buttonLabel);
		}	

		return StandardPopupDataModel.Full(t, m, null, null, b, buttonAction);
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
		// One code becomes three keys. For example, "shop" becomes "shop_title", "shop_message"
		// and "shop_label".
		return One(localizationCode + "_title", localizationCode + "_message", localizationCode + "_label", buttonAction);
	}

	public static StandardPopupDataModel OneCustom(string title, string message, string buttonLabel, Action buttonAction = null)
	{
		return One(title, message, buttonLabel, buttonAction);
	}

    public static StandardPopupDataModel NoYes(string localizationCode, Action yesAction, Action noAction = null, string customMessage = null)
    {
        TranslateScene ts = PerSceneSingleton<TranslateScene>.Instance;

        string t = ts.Get(localizationCode + "_title");

        if (string.IsNullOrEmpty(customMessage))
        {
            customMessage = ts.Get(localizationCode + "_message");
        }

        string y, n;
        // A per-code label overrides the shared default yes and no labels.
        if(!ts.TryGet(localizationCode + "_yes_label", out y)) y = ts.Get("default_yes_label");
        
        if(!ts.TryGet(localizationCode + "_no_label", out n)) n = ts.Get("default_no_label");
        
        // The no option fills the first button slot and yes the second.
        return StandardPopupDataModel.Full(t, customMessage, n, noAction, y, yesAction);
    }

    public static StandardPopupDataModel CancelOk(string localizationCode, Action okAction, Action cancelAction = null, string customMessage = null)
    {
        TranslateScene ts = PerSceneSingleton<TranslateScene>.Instance;

        string t;
        // Unlike NoYes, CancelOk uses TryGet throughout. A missing key leaves whatever TryGet
        // outputs on failure instead of going through Get.
        ts.TryGet(localizationCode + "_title", out t);

        if (string.IsNullOrEmpty(customMessage))
        {
            ts.TryGet(localizationCode + "_message", out customMessage);
        }

        string o, c;
        if (!ts.TryGet(localizationCode + "_ok_label", out o))
            ts.TryGet("default_ok_label", out o);

        if (!ts.TryGet(localizationCode + "_cancel_label", out c))
            ts.TryGet("default_cancel_label", out c);

        return StandardPopupDataModel.Full(t, customMessage, c, cancelAction, o, okAction);
    }
	#endregion
}
