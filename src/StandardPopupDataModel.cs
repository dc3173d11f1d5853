/*
 * Holds the texts, button actions and optional extra setup hook that StandardPopupController reads
 * when the popup starts. The constructor is protected, so instances come from the static builders.
 * Full sets every field and tags the model with the standard popup scene; the other builders look
 * up strings by key and pass them to Full. In every builder the left button is the negative or
 * absent choice and the right button is the confirming one.
 */
using System;

public class StandardPopupDataModel : PopupController.Model
{
	public string title;
	public string message;
	public string leftLabel;
	public string rightLabel;
	public Action leftAction;
	public Action rightAction;
	/// <summary>
	/// Handlers run once, at the end of the controller's Start, and receive the controller and this
	/// model.
	/// </summary>
	public event ExtraStartProc extraSetup;
	
	public delegate void ExtraStartProc (StandardPopupController parent, StandardPopupDataModel model);
	
	protected StandardPopupDataModel() {}

	/// <summary>
	/// A null or empty leftLabel makes the controller hide the left button and centre the right
	/// one.
	/// </summary>
	public static StandardPopupDataModel Full(string title, string message, string leftLabel, Action leftAction, string rightLabel, Action rightAction)
	{
		return new StandardPopupDataModel()
		{
			scene = SceneRegistry.Scene.StandardPopupScene,
			title = title,
			message = message,
			leftLabel = leftLabel,
			leftAction = leftAction,
			rightLabel = rightLabel,
			rightAction = rightAction
		};
	}
	
	public void CallExtraStart(StandardPopupController parent, StandardPopupDataModel model)
	{
		if (extraSetup != null)
		{
			extraSetup(parent, model);
		}
	}
	
	public static StandardPopupDataModel One(string title, string message, string buttonLabel, Action buttonAction = null)
	{
		// When no TranslateManager instance exists, the keys themselves are shown as the texts.
		string localizedTitle = title;
		string localizedMessage = message;
		string localizedLabel = buttonLabel;
		
		if (TranslateManager.FindInstance() != null)
		{
			localizedTitle = TranslateManager.Instance.Get(title);
			localizedMessage = TranslateManager.Instance.Get(message);
			localizedLabel = TranslateManager.Instance.Get(buttonLabel);
		}
		
		// Passes a null left label and action, so the popup shows a single centred button.
		return StandardPopupDataModel.Full(localizedTitle, localizedMessage, null, null, localizedLabel, buttonAction);
	}
	
	/// <summary>
	/// Prebaked construct where the resources are <localization code>_title, <localization code>_message and <localization code>_label
	/// </summary>
	public static StandardPopupDataModel One(string localizationCode, Action buttonAction = null)
	{
		// For example, the code "quit" reads the keys quit_title, quit_message and quit_label.
		return StandardPopupDataModel.One(localizationCode + "_title", localizationCode + "_message", localizationCode + "_label", buttonAction);
	}
	
	/// <summary>
	/// Prebaked construct where the resources are <localization code>_title, <localization code>_message, <localization_code>_yes_label, <localization_code>_no_label
	/// </summary>
	public static StandardPopupDataModel NoYes(string localizationCode, Action yesAction, Action noAction = null, string customMessage = null)
	{
		TranslateManager manager = TranslateManager.Instance;
		
		// The title and message are read with Get; only the button labels fall back to
		// default_yes_label and default_no_label when their own key is missing.
		string title = manager.Get(localizationCode + "_title");
		// A non-empty customMessage replaces the localized message.
		if (string.IsNullOrEmpty(customMessage)) customMessage = manager.Get(localizationCode + "_message");
		string yesLabel;
		if (!manager.TryGet(localizationCode + "_yes_label", out yesLabel)) yesLabel = manager.Get("default_yes_label");;
		string noLabel;
		if (!manager.TryGet(localizationCode + "_no_label", out noLabel)) noLabel = manager.Get("default_no_label");
		
		// No goes to the left button and yes to the right, so the hardware back button runs
		// noAction.
		return StandardPopupDataModel.Full(title, customMessage, noLabel, noAction, yesLabel, yesAction);
	}
	
	/// <summary>
	/// Prebaked construct where the resources are <localization code>_title, <localization code>_message, <localization_code>_ok_label
	/// Defaulting on "default_ok_label" for the label if its localized version is not found.
	/// </summary>
	public static StandardPopupDataModel Ok(string localizationCode, Action buttonAction = null, string customMessage = null)
	{
		TranslateManager manager = TranslateManager.Instance;
		
		string title;
		// The TryGet results for the title and message are not checked; the string it outputs is
		// used either way.
		manager.TryGet(localizationCode + "_title", out title);
		if (string.IsNullOrEmpty(customMessage)) manager.TryGet(localizationCode + "_message", out customMessage);
		string okLabel;
		// For example, the code "save" with no save_ok_label key gets the label from
		// default_ok_label.
		if (!manager.TryGet(localizationCode + "_ok_label", out okLabel)) manager.TryGet("default_ok_label", out okLabel);
		
		return StandardPopupDataModel.Full(title, customMessage, null, null, okLabel, buttonAction);
	}
	
	/// <summary>
	/// Prebaked construct where the resources are <localization code>_title, <localization code>_message, <localization_code>_ok_label, <localization_code>_cancel_label
	/// Defaulting on "default_ok_label" and "default_cancel_label" for the labels if their localized versions are not found.
	/// </summary>
	public static StandardPopupDataModel CancelOk(string localizationCode, Action okAction, Action cancelAction = null, string customMessage = null)
	{
		TranslateManager manager = TranslateManager.Instance;
		
		string title;
		manager.TryGet(localizationCode + "_title", out title);
		if (string.IsNullOrEmpty(customMessage)) manager.TryGet(localizationCode + "_message", out customMessage);
		string okLabel;
		if (!manager.TryGet(localizationCode + "_ok_label", out okLabel)) manager.TryGet("default_ok_label", out okLabel);
		string cancelLabel;
		if (!manager.TryGet(localizationCode + "_cancel_label", out cancelLabel)) manager.TryGet("default_cancel_label", out cancelLabel);
		
		// Cancel maps to the left button, so the hardware back button runs cancelAction.
		return StandardPopupDataModel.Full(title, customMessage, cancelLabel, cancelAction, okLabel, okAction);
	}

}
