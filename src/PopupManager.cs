using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups: a popup's scene is loaded over the current one and its controller is handed the model.
/// </summary>
public static class PopupManager
{
    private static readonly List<PopupController> open = new List<PopupController>();
    // The models of the popups whose levels are yet to be built, in the order asked for: each goes to the
    // next popup that wakes. A level asked for while another loads is built after it.
    private static readonly Queue<PopupController.Model> afterLoad = new Queue<PopupController.Model>();

    public static void Show(PopupController.Model model)
    {
        open.RemoveAll(popup => popup == null);
        if (open.Exists(popup => popup.sceneModel.scene == model.scene && popup.sceneModel.restrictToOne))
        {
            Log.Debug("A {0} is already open", model.scene);
            return;
        }
        afterLoad.Enqueue(model);
        Application.LoadLevelAdditive(model.scene.ToString());
        // A level built at once has handed its popup the model; one that is left had an empty level.
        if (!Application.isLoadingLevel)
            afterLoad.Clear();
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
