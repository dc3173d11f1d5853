/*
 * Drives one skill button in the game view. It shows the skill icon, runs a cooldown with a cover
 * sweep, an arc animation and a countdown label, dims and disables the button during cooldown, and
 * reports taps. StartTimer stores the cooldown's end as an absolute real-time instant in
 * timerExpiry. WaitForTimer animates toward that instant, OnEnable resumes it after the object was
 * inactive, and PauseTimer shifts it by the paused span when GameManager raises MissionPaused.
 * SetEnabled refuses to re-enable while the timer label is active, so the countdown hides the
 * label before enabling.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using TaltaDor.Profile;

public class GUISkillImp : GUISkillInterface
{
	public UISpriteProxy		avatar;
	public SharedSkillStateDisplay sharedSkillDisplay;
	public UIWidget[]			disableList;
	public UILabel				timer;
	public ComicRound			healthBar;
	public GameObject			border;
	public float				coverUseAnim = 1.0f;

	private string				skillId = string.Empty;
	/// <summary>
	/// Built on the first SetLightMode call from the widgets' colors at that moment; the disabled
	/// copies halve RGB and keep alpha.
	/// </summary>
	private Color[]				savedEnableColors;
	private Color[]				savedDisableColors;
	public UISprite				cover;
	public GameObject			readySparkle;
	private Sequence			coverTweener;
	/// <summary>
	/// Real-time instant at which the cooldown ends; 0 means none is pending.
	/// </summary>
	private float				timerExpiry;
	/// <summary>
	/// Real time at which the current pause began; 0 while not paused.
	/// </summary>
	private float				pauseStartTime;
	/// <summary>
	/// Taps before this real time are dropped.
	/// </summary>
	private float				nextAllowedTapTime;

	protected GUIGameInterface GetGameInterface()
	{
		return NGUITools.FindInParents<GUIGameInterface>(transform);
	}

	public override void SetSkillId(string skillId)
	{
		this.skillId = skillId;
	}

	public override string	GetSkillId()
	{
		return skillId;
	}

	public override	void SetCharacterState(CharacterState characterState)
	{
		if (sharedSkillDisplay != null)
			sharedSkillDisplay.Configure(characterState, skillId);
	}

	/// <summary>
	/// Subscribes PauseTimer, hides the timer and clears the cover. The skillId string is converted
	/// to a SkillState. With a resolved skill, the icon, arc and border are shown and the button is
	/// enabled; otherwise a placeholder icon is shown and the button is disabled. If the data model
	/// is absent, it returns before setting the icon.
	/// </summary>
	public override	void StartPlay()
	{
		Singleton<GameManager>.Instance.MissionPaused += PauseTimer;
		timer.gameObject.SetActive(false);
		cover.fillAmount = 0;
		if (readySparkle != null)
			readySparkle.SetActive(false);

		TaltaDor.DataModel.Model model = TaltaDor.DataModel.Model.Instance;
		if (model == null)
			return;

		TaltaDor.Profile.SkillState state = (TaltaDor.Profile.SkillState)skillId;
		TaltaDor.DataModel.Skill skill = (state != null) ? state.GetSkill() : null;
		if (skill != null)
		{
			avatar.allowAsync = BaseProxy.AllowAsync.Always;
			avatar.ChangeAsset(skill.IconSprite);
			healthBar.gameObject.SetActive(true);
			border.SetActive(true);
			SetEnabled(true);
		}
		else
		{
			avatar.allowAsync = BaseProxy.AllowAsync.Always;
			avatar.ChangeAsset(TaltaDor.DataModel.Skill.NoSkillIconSprite);
			healthBar.gameObject.SetActive(false);
			border.SetActive(false);
			SetEnabled(false);
		}
	}

	/// <summary>
	/// Removes the handler added in StartPlay so GameManager no longer calls into this destroyed
	/// button.
	/// </summary>
	private void OnDestroy()
	{
		Singleton<GameManager>.Instance.MissionPaused -= PauseTimer;
	}

	/// <summary>
	/// The expiry includes the display delay. For example, at real time 100 with seconds 10 and
	/// delay 2 the expiry is 112, and a later call that would end at 111 is ignored.
	/// </summary>
	public override void StartTimer(float seconds, float delayBeforeDisplay)
	{
		float	expires = Time.realtimeSinceStartup + seconds + delayBeforeDisplay;

		// If the new one ends much earlier than a prior one, don't cut it short.
		if (expires <= timerExpiry)
			return;
		timerExpiry = expires;

		// An inactive object cannot start coroutines; OnEnable restarts the countdown from
		// timerExpiry. A running countdown and its sweep are replaced by the later one.
		if (gameObject.activeInHierarchy)
		{
			AbortTimer();
			StartCoroutine(WaitForTimer(seconds, true, delayBeforeDisplay));
		}
	}

	/// <summary>
	/// Kills the sweep, resets cover and arc, hides timer and sparkle, and stops every coroutine on
	/// this component. With resumeOnEnable false the expiry is cleared too, so OnEnable re-enables
	/// the button instead of resuming.
	/// </summary>
	public override	void AbortTimer(bool resumeOnEnable = true)
	{
		if (coverTweener != null)
			coverTweener.Kill();
		timer.gameObject.SetActive(false);
		if (readySparkle != null)
			readySparkle.SetActive(false);
		cover.fillAmount = 0;
		healthBar.arcStart = 0;

		StopAllCoroutines();
		if (!resumeOnEnable)
			timerExpiry = 0;
	}

	/// <summary>
	/// Pausing at real time 50 and resuming at 58 moves an expiry of 60 to 68, leaving 10 seconds,
	/// and the sweep restarts from full for that time. The pauseStartTime checks ignore a repeated
	/// pause or resume.
	/// </summary>
	private void	PauseTimer(bool pause)
	{
		if (pause && pauseStartTime <= 0)
		{
			pauseStartTime = Time.realtimeSinceStartup;
			AbortTimer();
			SetEnabled(false);
		}
		else if (!pause && pauseStartTime > 0)
		{
			timerExpiry += Time.realtimeSinceStartup - pauseStartTime;
			if (timerExpiry > Time.realtimeSinceStartup)
				StartCoroutine(WaitForTimer(timerExpiry - Time.realtimeSinceStartup, true, 0));
			else
			{
				SetEnabled(true);
			}
			pauseStartTime = 0;
		}
	}

	/// <summary>
	/// The restart passes false for startTweener, so only the label counts down and the cover stays
	/// clear.
	/// </summary>
	private void OnEnable()
	{
		// If the timer expired while we're not active, we won't have restarted our coroutine.
		if (timerExpiry > Time.realtimeSinceStartup)
			StartCoroutine(WaitForTimer(timerExpiry - Time.realtimeSinceStartup, false, 0));
		else
		{
			AbortTimer();
			SetEnabled(true);
		}
	}

	/// <summary>
	/// Disables the button, optionally waits before showing the label, builds the sweep, then waits
	/// for CountdownTimer and re-enables. If the sparkle has a particle system, it plays once and
	/// is hidden when the particles stop.
	/// </summary>
	private IEnumerator	WaitForTimer(float seconds, bool startTweener, float delayBeforeDisplay = 0)
	{
		SetEnabled(false);
		if (delayBeforeDisplay > 0)
			yield return new WaitForSeconds(delayBeforeDisplay);

		timer.gameObject.SetActive(true);

		// For the first coverUseAnim seconds the arc runs from 0 to 360 while the cover stays
		// full. Over the remaining time, both cover and arc run linearly back to 0. With seconds
		// 10 and coverUseAnim 1, the arc is full at 1 s and everything is empty at 10 s. All
		// tweens ignore time scale, matching the real-time expiry.
		if (startTweener)
		{
			coverTweener = new Sequence(new SequenceParms().UpdateType(UpdateType.TimeScaleIndependentUpdate));
			cover.fillAmount = 1;
			coverTweener.Insert(
				coverUseAnim,
				HOTween.To(
					cover,
					seconds - coverUseAnim,
					new TweenParms().UpdateType(UpdateType.TimeScaleIndependentUpdate)
					.Prop("fillAmount", 0)
					.Ease(EaseType.Linear)
					.AutoKill(true)
				)
			);
			healthBar.arcStart = 0;
			coverTweener.Insert(
				0,
				HOTween.To(
					healthBar,
					coverUseAnim, 
					new TweenParms().UpdateType(UpdateType.TimeScaleIndependentUpdate).Prop("arcStart", 360).Ease(EaseType.Linear)
				)
			);
			coverTweener.Insert(
				coverUseAnim,
				HOTween.To(
					healthBar, seconds - coverUseAnim,
					new TweenParms().UpdateType(UpdateType.TimeScaleIndependentUpdate).Prop("arcStart", 0).Ease(EaseType.Linear)
				)
			);
			coverTweener.Play();
		}
		yield return StartCoroutine(TimeFormatUtils.CountdownTimer(seconds, timer, TimeFormatUtils.Style.WithZeros, 0.5f));
		// The label must be hidden first, or SetEnabled(true) would return early.
		timer.gameObject.SetActive(false);
		SetEnabled(true);
		if (readySparkle != null)
		{
			readySparkle.SetActive(true);
			ParticleSystem sparkle = readySparkle.GetComponentInChildren<ParticleSystem>();
			if (sparkle != null)
			{
				sparkle.Play();
				while (sparkle.isPlaying)
					yield return 0;
				readySparkle.SetActive(false);
			}
			
		}
	}

	/// <summary>
	/// Saved colors are matched to widgets by position, so disableList must keep its length after
	/// the first call.
	/// </summary>
	private void	SetLightMode(bool active)
	{
		if (savedDisableColors == null)
		{
			savedEnableColors = new Color[disableList.Length];
			savedDisableColors = new Color[disableList.Length];
			for (int i = 0; i < disableList.Length; ++i)
			{
				Color color = disableList[i].color;
				savedEnableColors[i] = color;
				savedDisableColors[i] = new Color(color.r * 0.5f, color.g * 0.5f, color.b * 0.5f, color.a);
			}
		}
		for (int i = 0; i < disableList.Length; ++i)
			disableList[i].color = active ? savedEnableColors[i] : savedDisableColors[i];
	}

	/// <summary>
	/// An enable request is dropped while the timer label is active, so taps stay blocked during
	/// cooldown. A disable always applies and also turns off the collider.
	/// </summary>
	public override void SetEnabled(bool active)
	{
		if (active && timer.gameObject.activeSelf)
			return;
		SetLightMode(active);
		collider.enabled = active;
	}

	/// <summary>
	/// Starts a 14.5 s cooldown four seconds after running.
	/// </summary>
	private IEnumerator	TestStuff()
	{
		yield return new WaitForSeconds(4);
		StartTimer(14.5f, 0);
	}

	/// <summary>
	/// Allows at most one tap per half second. The button dims at once but its collider stays on,
	/// and the choice is reported through CallSkillChosen.
	/// </summary>
	private void OnSkillSelected()
	{
		// Ignore this event if we've recently fired another one.
		if (Time.realtimeSinceStartup > nextAllowedTapTime)
			nextAllowedTapTime = Time.realtimeSinceStartup + 0.5f;
		else
			return;
		SetLightMode(false);
		CallSkillChosen();
	}
}
