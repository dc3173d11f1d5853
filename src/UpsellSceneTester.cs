/*
 * Waits for startup to finish, then shows one named mission in the preview display; a coroutine
 * helper polls a sprite proxy and logs its sizes.
 */
using UnityEngine;
using TaltaDor;
using TaltaDor.DataModel;
using System.Collections;

public class UpsellSceneTester : MySubscreen<UpsellSceneTester> {
	
	public MissionPreviewDisplay previewDisplay;
	public UISpriteProxy backgroundImageProxy;
	public UISpriteProxy[] previewImageProxies;

	void Start() 
	{
		Log.Warning("@@@@@@@@ Waiting for database");
		
		StartupManager.Instance.Callback(() =>
		{
			Model model = Model.Instance;
			Log.Warning("@@@@@@@@ started");

			if (previewDisplay != null)
			{
				previewDisplay.SetMission("attilanB_test");
			}
		});
	}

	/// <summary>
	/// Yields one frame per loop until the proxy reports ready, then logs the widget size against
	/// the atlas sprite's size, fetched both directly and by sprite name.
	/// </summary>
	IEnumerator WaitForProxyLoad(UISpriteProxy proxy)
	{
		while (!proxy.isReady)
		{
			yield return 0;
		}
		UISprite sprite = proxy.GetComponent<UISprite>();
		if (sprite != null)
			Log.Warning("@@@@@@@@ {0} - Got the sprite {1} with size {2} x {3} but original was {4} x {5} or {6} x {7}", 
			            proxy.name, 
			            sprite.name,
			            sprite.width,
			            sprite.height,
			            sprite.GetAtlasSprite().width,
			            sprite.GetAtlasSprite().height,
			            sprite.atlas.GetSprite(sprite.spriteName).width,
			            sprite.atlas.GetSprite(sprite.spriteName).height);
	}
}
