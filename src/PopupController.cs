using UnityEngine;

/// <summary>
/// The controller of a popup's scene. PopupManager hands it the model it was opened with; closing it
/// unloads the popup's level.
/// </summary>
public class PopupController : MonoBehaviour
{
    // What a popup is opened with: its scene, and whether no second popup of that scene may open while
    // this one is open.
    public class Model
    {
        public SceneRegistry.Scene scene;
        public bool restrictToOne;
    }

    public Model sceneModel { get; internal set; }

    void Awake()
    {
        PopupManager.Awoken(this);
    }

    public virtual void Close()
    {
        PopupManager.Closed(this);
        Destroy(transform.root.gameObject);
    }

    // The device's back button; true when the popup has used it.
    public virtual bool OnHardwareBackButton()
    {
        Close();
        return true;
    }
}
