using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups: a popup's scene is loaded over the current one and its controller is handed the model.
/// </summary>
public static class PopupManager
{
    private static readonly List<PopupController> open = new List<PopupController>();
    // Popups asked for while a level loads: their levels are built after it, and each model goes to the
    // next popup that wakes.
    private static readonly Queue<PopupController.Model> afterLoad = new Queue<PopupController.Model>();

    public static void Show(PopupController.Model model)
    {
        open.RemoveAll(popup => popup == null);
        if (open.Exists(popup => popup.sceneModel.scene == model.scene && popup.sceneModel.restrictToOne))
        {
            Log.Debug("A {0} is already open", model.scene);
            return;
        }
        if (Application.isLoadingLevel)
        {
            afterLoad.Enqueue(model);
            Application.LoadLevelAdditive(model.scene.ToString());
            return;
        }
        afterLoad.Clear(); // any left were asked for over an empty level
        var before = new HashSet<PopupController>(Object.FindObjectsOfType<PopupController>());
        Application.LoadLevelAdditive(model.scene.ToString());
        foreach (PopupController popup in Object.FindObjectsOfType<PopupController>())
        {
            if (before.Contains(popup))
                continue;
            popup.sceneModel = model;
            open.Add(popup);
        }
    }

    // Closes the popup opened with the model, if it is still open.
    public static void Hide(PopupController.Model model)
    {
        PopupController shown = open.Find(popup => popup != null && popup.sceneModel == model);
        if (shown != null)
            shown.Close();
    }

    internal static void Awoken(PopupController popup)
    {
        if (afterLoad.Count == 0)
            return;
        popup.sceneModel = afterLoad.Dequeue();
        open.Add(popup);
    }

    internal static void Closed(PopupController popup)
    {
        open.Remove(popup);
    }
}
