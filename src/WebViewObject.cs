/*
 * Wraps a native web view behind a MonoBehaviour API, and WVOFactory creates a new GameObject
 * carrying the Android implementation whatever the platform. WebViewObject declares the operations
 * as virtual no-ops, so WebViewObjectEditor and WebViewObjectIOS, which add nothing, accept every
 * call and report IsReady as false. WebViewObjectAndroid forwards each call to a Java plugin
 * object created in Awake. Every override checks that object first, so calls made after OnDestroy
 * do nothing.
 */
using UnityEngine;

public static class WVOFactory {
    /// <summary>
    /// Each call makes a new GameObject named "WebViewObject", and nothing here destroys it.
    /// </summary>
    public static WebViewObject getWebViewObject() {
        Debug.Log(">>>WVOFactory.getWebViewObject");

        Debug.Log(">>>WVOFactory.getWebViewObject: Android");
        return new GameObject("WebViewObject").AddComponent<WebViewObjectAndroid>();
    }
}

public class WebViewObject : MonoBehaviour
{
    public virtual void OnDestroy() { }

    public virtual void SetOffset(int left, int top, int right, int bottom) { }
    public virtual void SetVisibility(bool visible) { }
    public virtual void RequestURL(string url) { }
    public virtual void ExecuteJS(string js) { }

    public virtual bool IsReady() { return false; }
	public virtual void SetURLObserver(GameObject target, string function) { }
	public virtual void SetErrorObserver(GameObject target, string function) { }
	public virtual void SetStartObserver(GameObject target, string function) { }
	public virtual void SetFinishObserver(GameObject target, string function) { }
	public virtual void OverrideURL(bool enable) { }

    /// <summary>
    /// Insets each edge by a tenth of the screen: on 1920x1080 the offsets are 192 left and right
    /// and 108 top and bottom, leaving the view 80% of each dimension.
    /// </summary>
    public void SetOffsetLikePopup() {
        int width = Mathf.RoundToInt(Screen.width * 0.1f);
        int height = Mathf.RoundToInt(Screen.height * 0.1f);
        SetOffset(width, height, width, height);
    }

    public void SetPosition(int left, int top) { }
    public void SetSize(int width, int height) { }
    /// <summary>
    /// Navigation goes through page JavaScript, so it does nothing on subclasses whose ExecuteJS is
    /// a no-op.
    /// </summary>
    public void goBack() { ExecuteJS("window.history.back()"); }
    public void goForward() { ExecuteJS("window.history.forward()"); }
}

public class WebViewObjectAndroid : WebViewObject {
    /// <summary>
    /// Null before Awake and after OnDestroy; while it is null every override returns at once, and
    /// IsReady returns false.
    /// </summary>
    private AndroidJavaObject webView;

    void Awake()
    {
        Debug.Log(">>>WebViewObjectAndroid.Awake");
        webView = new AndroidJavaObject("com.atakamalabs.unitywebview.WebViewPlugin");
    }

    public override void OnDestroy() {
        if (webView == null) { return; }

        Debug.Log(">>>WebViewObjectAndroid.OnDestroy");
        webView.Call("Destroy");
        // Clearing the reference turns a second OnDestroy and any later calls into no-ops.
        webView = null;
    }
    
    public override void SetOffset(int left, int top, int right, int bottom) {
        if (webView == null) { return; }

        Debug.Log(">>>WebViewObjectAndroid.SetMargins");
        webView.Call("SetOffset", left, top, right, bottom);
    }

    public override void SetVisibility(bool visible) {
        if (webView == null) { return; }

        Debug.Log(">>>WebViewObjectAndroid.SetVisibility");
        webView.Call("SetVisibility", visible);
    }

    public override void RequestURL(string url) {
        if (webView == null) { return; }

        Debug.Log(">>>WebViewObjectAndroid.LoadURL");
        webView.Call("RequestURL", url);
    }

    public override void ExecuteJS(string js) {
        if (webView == null) { return; }
        
        Debug.Log(">>>WebViewObjectAndroid.ExecuteJS");
        webView.Call("ExecuteJS", js);		
    }

    public override bool IsReady() {
        if (webView == null) { return false; }
        // Asks the plugin on every call; nothing is cached on this side.
        return webView.Call<bool>("IsReady");
    }

	public override void SetURLObserver(GameObject target, string function) {
        if (webView == null) { return; }        
		// Only the GameObject's name and the method name reach the plugin, not the object itself.
		webView.Call("SetURLObserver", target.name, function);
	}

	public override void SetErrorObserver(GameObject target, string function) {
        if (webView == null) { return; }        
		webView.Call("SetErrorObserver", target.name, function);
	}

	public override void SetStartObserver(GameObject target, string function) {
        if (webView == null) { return; }        
		webView.Call("SetStartObserver", target.name, function);
	}
	
	public override void SetFinishObserver(GameObject target, string function) {
        if (webView == null) { return; }        
		webView.Call("SetFinishObserver", target.name, function);
	}

    public override void OverrideURL(bool enable) {
        if (webView == null) { return; }
        webView.Call("OverrideURL", enable);
    }
}

public class WebViewObjectEditor : WebViewObject
{
}

public class WebViewObjectIOS : WebViewObject
{
}
