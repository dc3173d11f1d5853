/*
 * Drives one hero avatar button in the game GUI. It shows the skin's icon and class icon, a
 * circular health bar and a dead marker, and runs a cooldown timer that disables the button while
 * it counts down. Selection is shared among the GUIHeroImp components found under the same parent,
 * and only heroes that are Available or Selected take part. StartPlay subscribes PauseTimer to
 * GameManager's MissionPaused event and OnDestroy removes it. The timer keeps an absolute expiry
 * time, so a pause can stop the countdown and a resume can restart it with the time that is left.
 */
using TaltaDor.DataModel;
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class GUIHeroImp : GUIHeroInterface
{
	public Color selectedColor = new Color(1f, 1f, 1f, 0.65f);
	public Color deadColor = new Color(1f, 1f, 1f, 0.35f);
	public float healthAnim = 0.3f;

	private short m_EntityId;

	[SerializeField]
	public UISpriteProxy avatar;

	// Fun def: State
	// Description: we set the states from the background sprite, not the cover
	// top level sprite. The enum has to be in order of the color array. Maybe
	// there's a more elegant way to do this.
	private enum State
	{
		Invalid = 0,
		Available = 1,
		Selected = 2,
		Dead = 3
	}
	
	/// <summary>
	/// Starts as Invalid, the enum's zero value, so the first SetState call with any other state
	/// always applies.
	/// </summary>
	private State state;
	private bool isFirst = false;


	[SerializeField]
	public ComicRound healthBar;
	
	[SerializeField]
	public UISprite timerSprite;
	[SerializeField]
	public UILabel timerLabel;

	[SerializeField]
	public UIWidget[] disableList; // colorable widgets shall be checked
	/// <summary>
	/// Filled once, on the first SetEnabled call. Enabled colors are the widgets' colors at that
	/// moment; disabled colors halve RGB and keep alpha.
	/// </summary>
	private Color[]	savedEnableColors, savedDisableColors;

	[SerializeField]
	public GameObject deadSprite;

	#region UISprite Proxy
	public UISpriteProxy classIcon;

	private CharacterSuitId skinId = string.Empty;

	#endregion

	#region Parent

	// Helper function for SendMessageUpwards
	protected GUIGameInterface GetGameInterface()
	{
		return NGUITools.FindInParents<GUIGameInterface>(transform);
	}

	public override void SetSkinId(CharacterSuitId skinId)
	{
		this.skinId = skinId;
		CharacterSkin skin;
		Model model = Model.Instance;
		if (model == null)
			return;

		// If the lookup fails, the id is still stored but the icons stay as they were.
		if (!model.TryGetSkin(skinId.Value, out skin))
			return;
		avatar.allowAsync = UISpriteProxy.AllowAsync.Always;
		avatar.ChangeAsset(skin.IconSprite, skin.IconAtlas);
		classIcon.ChangeAsset(skin.Character.ClassIcon);
	}

	public override void SetEntityId(short entityId)
	{
		m_EntityId = entityId;
	}
	
	public override short GetEntityId()
	{
		return m_EntityId;
	}
	
	public override CharacterSuitId GetSkinId()
	{
		return skinId;
	}	

	public override void StartPlay()
	{
		GameManager.Instance.MissionPaused += PauseTimer;

		if (timerLabel != null)
		timerLabel.gameObject.SetActive(false);
		this.collider.enabled = true;
		if (timerSprite != null)
		{
			timerSprite.fillAmount = 0;
		}
	}

	private void OnDestroy()
	{
		GameManager.Instance.MissionPaused -= PauseTimer;
	}
	#endregion
	#region Self
	
	private void SetState(State state)
	{
		if (this.state == state)
			return;
		this.state = state;

		// Indexed by the enum value, so this array's order must match State: Invalid and Available
		// are white, then Selected, then Dead.
		Color[] colors = { Color.white, Color.white, selectedColor, deadColor };
		UISprite background = avatar.GetComponent<UISprite>();
		background.color = colors[(int)state];
	}
	
	#endregion
	public void Initialize()
	{
		GUIHeroImp[] heroes = transform.parent.GetComponentsInChildren<GUIHeroImp>();

		// Two states:
		// 1. Only one available; selected by default.
		if (heroes.Length == 1)
		{
			SetState(State.Selected);

			// Lets SetHealth restore the Selected state when this hero comes back from Dead.
			isFirst = true;
		}
		// 2. More than one; this one is available.
		else
			SetState(State.Available);
	}

	public void ForceSelected()
	{
		GUIHeroImp.ChangeSelected(this);
		Singleton<AnalyticsReporting>.Instance.ForceNewSuit(this);
	}

	// Static local function to change the selected hero
	private static void ChangeSelected(GUIHeroImp selected)
	{
		GUIHeroImp[] heroes = selected.transform.parent.GetComponentsInChildren<GUIHeroImp>();
		foreach (GUIHeroImp hero in heroes)
		{
			// Dead and Invalid heroes keep their state, so a dead hero is neither selected nor
			// cleared here.
			if (hero.state != State.Available && hero.state != State.Selected)
				continue;

			hero.SetState(hero == selected ? State.Selected : State.Available);
		}
	}

	// Query whether the avatar button is enabled
	public override bool IsEnabled()
	{
		return collider.enabled;
	}

	public override void SetHealth(float current, float max)
	{
		if (healthBar == null)
			return;

		// Tween health
		float newStart = 360 - (current / Mathf.Max(max, 1)) * 360;
		// A larger arcStart means health dropped, so that change is tweened over healthAnim
		// seconds; a rise in health jumps at once.
		if (newStart > healthBar.arcStart)
			HOTween.To(healthBar, healthAnim, new TweenParms().Prop("arcStart", newStart).Ease(EaseType.Linear));
		else
			healthBar.arcStart = newStart;

		if (current <= 0)
		{
			deadSprite.SetActive(true);
			healthBar.gameObject.SetActive(false);
			SetState(State.Dead);
		}
		else
		{
			deadSprite.SetActive(false);
			healthBar.gameObject.SetActive(true);
			// A revived hero returns to Selected only if it was the sole hero at Initialize;
			// otherwise it becomes Available.
			if (state == State.Dead)
				SetState(isFirst ? State.Selected : State.Available);
		}
	}

	// Timer functions
	public override void StartTimer(float seconds)
	{
		// A running countdown is replaced, so it cannot enable the button early.
		AbortTimer();
		StartCoroutine(WaitForTimer(seconds));
		// Stored as real time so that PauseTimer can work out how much time remains.
		timerExpiry = Time.realtimeSinceStartup + seconds;
	}

	public override void AbortTimer()
	{
		if (coverTweener != null) coverTweener.Kill();
		if (timerSprite != null)
			timerSprite.fillAmount = 0;
		if (timerLabel != null)
			timerLabel.gameObject.SetActive(false);
		// This stops WaitForTimer and the countdown it started on this component, so the final
		// SetEnabled(true) is not reached.
		StopAllCoroutines();
	}

	private void PauseTimer(bool pause)
	{
		// The check on pauseStartTime keeps a second pause event from resetting the pause start.
		if (pause && pauseStartTime <= 0) {
			pauseStartTime = Time.realtimeSinceStartup;
			AbortTimer();
			SetEnabled(false);
		} else if (!pause) {
			// The expiry is shifted by the pause length. For example, expiry 100, paused at 90 and
			// resumed at 95 gives expiry 105, so 10 seconds remain.
			timerExpiry += Time.realtimeSinceStartup - pauseStartTime;
			if (timerExpiry > Time.realtimeSinceStartup)
				StartCoroutine(WaitForTimer(timerExpiry - Time.realtimeSinceStartup));
			else
				SetEnabled(true);
			pauseStartTime = 0;
		}
	}

	private Tweener coverTweener;
	private float timerExpiry;
	private float pauseStartTime;
	private IEnumerator WaitForTimer(float seconds)
	{
		SetEnabled(false);
		
		if (timerLabel != null)
			timerLabel.gameObject.SetActive(true);

		if (timerSprite != null)
		{
			timerSprite.fillAmount = 1;
			// Independent of the time scale, so the cover drains in real time, matching
			// realtimeSinceStartup, even when the game's time scale is zero.
			coverTweener = HOTween.To(timerSprite, seconds, new TweenParms().UpdateType(UpdateType.TimeScaleIndependentUpdate).Prop("fillAmount", 0).Ease(EaseType.Linear));
		}

		yield return StartCoroutine(TimeFormatUtils.CountdownTimer(seconds, timerLabel, TimeFormatUtils.Style.WithZeros, 0.5f));

		if (timerLabel != null)
			timerLabel.gameObject.SetActive(false);

		SetEnabled(true);
	}

	public override void SetEnabled(bool active)
	{
		// init saved values
		if (savedDisableColors == null) 
		{
			// disableList must be set; an empty list leaves both arrays empty.
			savedEnableColors = new Color[disableList.Length];
			savedDisableColors = new Color[disableList.Length];
			for (int i = 0; i < disableList.Length; i ++)
			{
				Color widgetCol = disableList[i].color;
				savedEnableColors[i] = widgetCol;
				savedDisableColors[i] = new Color(widgetCol.r * 0.5f, widgetCol.g * 0.5f, widgetCol.b * 0.5f, widgetCol.a);
			}
		}
		// enable/disable collider
		collider.enabled = active;
		// switch list colors
		for (int i = 0; i < disableList.Length; i ++)
		{
			disableList[i].color = active ? savedEnableColors[i] : savedDisableColors[i]; // widget to enabled/disabled color
		}
	}

	private IEnumerator TestStuff()
	{
		WaitForSeconds waitSecond = new WaitForSeconds(1);
		
		// Health counts down from 20 to 1 against a max of 19. Then a 14.5 s timer runs, followed
		// by death and, three seconds later, a full revival.
		for (int i = 0; i < 20; ++i)
		{
			SetHealth(20 - i, 19);
			yield return waitSecond;
		}
		
		SetHealth(5, 19);
		yield return waitSecond;
		
		StartTimer(14.5f);
		yield return new WaitForSeconds(16);
		
		SetHealth(0, 19);
		yield return waitSecond;
		yield return waitSecond;
		yield return waitSecond;
		
		SetHealth(19, 19);
	}

	private void OnHeroSelected()
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so the
		// method returns early.
		if (this == null)
			return;

		GUIHeroImp.ChangeSelected(this);
		CallHeroChosen();
		Singleton<AnalyticsReporting>.Instance.SwapUsedEvent(this);
	}
}
