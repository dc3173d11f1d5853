/*
 * Places a native web view over this widget's screen rectangle. The view is created on start or on
 * first access to WebView, only while playing. It is parented under this object and loaded with
 * defaultUrl. ViewVisible shows or hides it and is driven by the transition messages and
 * OnDisable. While the view is shown, the frame rate can drop to slowFramerate, with the saved
 * rate restored on hide. Each widget change recomputes the screen margins passed to SetOffset.
 */
using UnityEngine;

public class WebView_NGUI : UIWidget
{
	public string defaultUrl;
	private WebViewObject webView;
	/// <summary>
	/// Can be set before the view exists, and Create applies it to the new view.
	/// </summary>
	private bool viewVisible = false;
	
	public bool slowDownUnity = true;
	public int slowFramerate = 15;
	/// <summary>
	/// Holds the frame rate from before the view was shown, restored when the view hides.
	/// </summary>
	private int savedFramerate = 60;
		
	public WebViewObject WebView {
		get {
			Create();
			return webView;
		}
	}
	
	public bool ViewVisible 
	{
		get { return viewVisible; }
		set
		{
			// Ignoring repeated sets also keeps savedFramerate from being overwritten with
			// slowFramerate.
			if(viewVisible == value)
			{
				return;
			}
			
			viewVisible = value;
						
			if(slowDownUnity)
			{
				if(value)
				{
					savedFramerate = Application.targetFrameRate;
				}
				// For example, a game at 60 drops to 15 when the view is shown and returns to 60
				// when it is hidden.
				Application.targetFrameRate = value ? slowFramerate : savedFramerate;
			}
			
			// The frame rate change applies even before the view exists.
			if(webView == null)
			{
				return;
			}
			
			webView.SetVisibility(viewVisible);
			
			if(viewVisible)
			{
				// Offsets are recomputed on show because DimensionsChanged skips hidden views.
				DimensionsChanged();
			}
		}
	}
	
	public void SetUrl(string url)
	{
		if (string.IsNullOrEmpty(url)) 
		{
			return;
		}
		
		
		Log.Debug("Webview.SetUrl({0})", url);
		
		// The URL is kept so that a view created later loads it.
		defaultUrl = url;
		if (webView != null) {
			webView.RequestURL(url);
		}
	}
	
	protected override void OnStart ()
	{
		base.OnStart();
		Create();
	}
	
	void Create()
	{
		if (webView != null)
		{
			return;
		}
		
		if(!Application.isPlaying)
		{
			return;
		}
		
		// Read only while the view is hidden, so it is the game's own rate.
		if(!viewVisible)
		{
			savedFramerate = Application.targetFrameRate;
		}
		webView = WVOFactory.getWebViewObject();
		
		// The view starts as ViewVisible stands, hidden until a transition-in or ViewVisible shows it.
		webView.SetVisibility(viewVisible);
		webView.transform.parent = transform;
		
		DimensionsChanged();
		
		if (!string.IsNullOrEmpty(defaultUrl)) {
			webView.RequestURL(defaultUrl);
		}
		
		// Assigned last, replacing any earlier value, so widget changes reposition the view only
		// once it exists.
		onChange = DimensionsChanged;
	}
	
	void OnEndTransitionIn ()
	{
		ViewVisible = true;
	}
	
	void OnBeginTransitionOut()
	{
		ViewVisible = false;
	}

	
	protected override void OnDisable()
	{
		base.OnDisable();
		
		ViewVisible = false;
	}
	
	void DimensionsChanged ()
	{
		if(webView == null) 
		{
			return;
		}
				
		if(!viewVisible)
		{
			return;
		}
		
		Camera cam = NGUITools.FindCameraForLayer(this.gameObject.layer);
		
		if(cam == null)
		{
			return;
		}
		
		// Corners are converted to screen pixels; NGUI orders them bottom-left, top-left,
		// top-right, bottom-right, so index 1 is the top-left corner and index 3 the bottom-right.
		Vector3[] corners = worldCorners;
		for (int i = 0; i < 4; i++) {
			corners[i] = cam.WorldToScreenPoint(corners[i]);
		}
		
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		
		Log.Debug("DimensionsChanged {0} {1} {2} {3}",
		                 (int)corners[1].x, screenHeight - (int)corners[1].y,
		                 screenWidth - (int)corners[3].x, (int)corners[3].y);
		
		
		// Passes the distances from the left, top, right and bottom screen edges, with top
		// computed from the screen height because screen y grows upward; for example, on 800x600
		// with top-left (100,500) and bottom-right (700,100), all four margins are 100.
		webView.SetOffset((int)corners[1].x, screenHeight - (int)corners[1].y,
		                 screenWidth - (int)corners[3].x, (int)corners[3].y);
	}
}
