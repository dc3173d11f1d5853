/*
 * Drives an NGUI UISprite from atlases loaded through BaseProxy. Awake remembers the starting
 * atlas, sprite name and depth so that ClearAsset can restore them. ChangeAsset stores the wanted
 * sprite name and either applies it at once, when the same atlas is already loaded, or asks the
 * base class to load another. ProcessAsset then swaps in the atlas, with a fade when conditions
 * allow.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteProxy : BaseProxy<UIAtlas>
{
    /// <summary>
    /// Pairs an atlas asset with a sprite name. Exists checks only the atlas bundle, not the
    /// sprite.
    /// </summary>
    public struct SpriteId
    {
        public AssetId assetName;
        public string spriteName;

		public bool Exists() {
			return AtlasExists(assetName);
		}
    }

    public bool preserveAlpha = false;

    public UIAtlas originalAtlas;
    public string originalSpriteName;

    [SerializeField] private float _alpha = 1f;
    public float alpha
    {
        set
        {
            if (_alpha != value)
            {
                _alpha = value;
                if (uiSprite != null)
                    uiSprite.alpha = _alpha;
            }
        }

        get
        {
            return _alpha;
        }
    }

    protected int originalDepth;
    protected string spriteName;

    private UISprite uiSprite;
    private bool isAnimating;

	/// <summary>
	/// With no AssetBundleManager instance every path counts as existing. Otherwise only the
	/// Missing state returns false.
	/// </summary>
	public static bool AtlasExists(AssetId path) {
		AssetBundleManager manager = AssetBundleManager.FindInstance();
		if (manager == null) {
			return true;
		}

		return manager.StateForBundle(path) != AssetBundleManager.BundleExistsState.Missing;
	}

    public void Awake()
    {
        uiSprite = GetComponent<UISprite>();
        if (uiSprite == null) return;

        if (preserveAlpha)
            _alpha = uiSprite.alpha;

        originalDepth = uiSprite.depth;

        // A serialized originalAtlas takes precedence and is applied now. Otherwise the sprite's
        // current atlas and name become the originals.
        if (originalAtlas == null)
        {
            originalAtlas = uiSprite.atlas;
            originalSpriteName = uiSprite.spriteName;
        }
        else
        {
            uiSprite.atlas = originalAtlas;
            ApplySpriteName(originalSpriteName);
        }
    }

    public void ChangeAsset(UISpriteProxy.SpriteId sprite)
    {
        ChangeAsset(sprite.spriteName, sprite.assetName);
    }

    public void ChangeAsset(string spriteName, AssetId assetName)
    {
        this.spriteName = spriteName;
        // When the same atlas is already loaded, no reload happens. During a fade the name is left
        // for the tween's completion callback, which reads spriteName.
        if (assetPath == assetName && loadCompleted)
        {
            if (!isAnimating)
                ApplySpriteName(spriteName);
            return;
        }
        ChangeAsset(assetName);
    }

    protected override void ClearAsset()
    {
        if (uiSprite == null) return;
        // Stops tweens on the sprite before its originals are restored.
        Holoville.HOTween.HOTween.Kill(uiSprite);
        uiSprite.atlas = originalAtlas;

        if (originalSpriteName != null)
            ApplySpriteName(originalSpriteName);

        uiSprite.depth = originalDepth;
        uiSprite.alpha = _alpha;
    }

    protected override void ProcessAsset(UIAtlas atlas, bool wasImmediate)
    {
        if (atlas == null)
        {
            this.LogError("Null atlas!");
            return;
        }
        this.LogDebug("ProcessAsset from atlas: {0}  wasImmediate: {1}", atlas, wasImmediate);

        // only animate if the object is active
        if (gameObject.activeInHierarchy && !preserveAlpha && !wasImmediate)
        {
            isAnimating = true;
            // Fades alpha to 0 over 0.15 s, swaps the atlas and sprite in the OnComplete callback,
            // then fades back to _alpha over another 0.15 s.
            Holoville.HOTween.HOTween.To(uiSprite, 0.15f, "alpha", 0)
                .ApplyCallback(Holoville.HOTween.CallbackType.OnComplete, delegate
                {
                    uiSprite.atlas = atlas;
                    isAnimating = false;
                    if (spriteName != null)
                        ApplySpriteName(spriteName);
                    Holoville.HOTween.HOTween.To(uiSprite, 0.15f, "alpha", _alpha);
                });
        }
        else
        {
            if (uiSprite == null)
            {
                uiSprite = GetComponent<UISprite>();
                if (uiSprite == null) return;
            }

            uiSprite.atlas = atlas;
            isAnimating = false;
            if (spriteName != null)
                ApplySpriteName(spriteName);
        }
    }

    private void ApplySpriteName(string name)
    {
        // A null or empty name is assigned as it is, with no atlas lookup.
        if (string.IsNullOrEmpty(name))
        {
            uiSprite.spriteName = name;
            return;
        }

        // strip the extension from the name
        if (name != null)
        {
            int idx = name.LastIndexOf(".");
            // The check idx > 0 keeps names whose only dot is the first character, such as
            // ".icon". A name like "star.png" becomes "star".
            if (idx > 0)
                name = name.Remove(idx);
        }

        UIAtlas atlas = uiSprite.atlas;
        if (atlas == null)
        {
            uiSprite.spriteName = name;
            return;
        }

        string spriteToFind = NGUIExtras.GuessSpriteName(atlas, name);
        if (spriteToFind == null)
        {
            // A failed lookup is logged, but null is still assigned to the sprite.
            Log.Error("Can't find sprite {0} in atlas {1} on {2}", name, atlas.gameObject.name, gameObject.PathName());
        }
        uiSprite.spriteName = spriteToFind;
    }

	public void ApplyDepthOffset(int depth)
	{
		// This shifts the depth that ClearAsset restores, not the sprite's current depth.
		originalDepth += depth;
	}

    public bool isReady
    {
        get
        {
            return loadCompleted;
        }
    }
}
