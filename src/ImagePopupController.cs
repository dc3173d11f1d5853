/*
 * Extends the standard popup with an icon. A nested Model adds the icon's sprite id to the
 * standard data model, the factory methods fill it in and target the icon popup scene, and Start
 * applies the icon after the base popup has set itself up.
 */
using System;

/// <summary>
/// A standard popup that also shows an icon, such as that of the currency a purchase lacks.
/// </summary>
public class ImagePopupController : StandardPopupController
{
    public UISpriteProxy icon;

    /// <summary>
    /// Hides the base Model name, so inside this class Model refers to this subtype.
    /// </summary>
    public new class Model : StandardPopupDataModel
    {
        public UISpriteProxy.SpriteId icon;
    }

    public static Model Full(string title, string message, string leftLabel, Action leftAction, string rightLabel, Action rightAction, UISpriteProxy.SpriteId icon)
    {
        return new Model
        {
            scene = SceneRegistry.Scene.IconPopupScene,
            title = title,
            message = message,
            leftLabel = leftLabel,
            leftAction = leftAction,
            rightLabel = rightLabel,
            rightAction = rightAction,
            icon = icon
        };
    }

    /// <summary>
    /// A single button, which uses the right-hand slot; the left label and action stay null.
    /// </summary>
    public static Model One(string title, string message, string label, UISpriteProxy.SpriteId icon, Action action)
    {
        return Full(title, message, null, null, label, action, icon);
    }

    public override void Start()
    {
        base.Start();
        // A plain standard model carries no icon, so the sprite is left as it is.
        var imageModel = model as Model;
        if (imageModel != null)
            icon.ChangeAsset(imageModel.icon);
    }
}
