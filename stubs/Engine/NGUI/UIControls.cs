// Stand-in for NGUI's input side: UICamera's touch state (touches and drags arrive as messages sent to
// the widget's object, as NGUI's camera sends them), UIToggle with its onChange delegates, and
// UIProgressBar.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;
    public static int currentTouchID = -1;

    // Whether the game's camera ignores touches, as it does while a pressed button's request is under
    // way; the stand-in only keeps the flag (a test sets it as the pressed button would).
    public static bool blockingInput;
    public static void StopBlockingInput() { blockingInput = false; }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;
    public EventDelegate(Callback callback) { this.callback = callback; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray()) del.callback();
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mValue;

    // Setting a new value runs onChange with this toggle as current.
    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    void OnClick() { value = !value; }
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
