/*
 * Drives the in-mission overlay. It clones hidden hero and skill templates into their parent
 * containers, shows a countdown next to a stopwatch icon, and plays queued status messages one at
 * a time with alpha fades. SetStatusLine feeds a queue that a single Display coroutine drains, and
 * the running flag keeps a second one from starting. NextId gives every clone a distinct name from
 * one shared counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using TaltaDor.Profile;
using TaltaDor.DataModel;
using TaltaDor.RPC;

public class GUIOverlayController : MySubscreen<GUIOverlayController>
{
	public GameObject heroTemplate;
	public GameObject skillTemplate;
	public UISprite   missionProgress;
	public UILabel	  countdownText;
	public UILabel	  missionStatus;
	public UISprite   stopwatchIcon;
	public UILabel    spectatorText;
	public float	  statusTransitionSecs = 0.3f;
	/// <summary>
	/// A single wait object is reused for every message, so each status line stays up for three
	/// seconds before the next one replaces it.
	/// </summary>
	private WaitForSeconds statusDelay = new WaitForSeconds(3.0f);

	/// <summary>
	/// Only ever grows, so names from NextId never repeat within this overlay.
	/// </summary>
	private	int						  index;
	/// <summary>
	/// True while a Display coroutine owns the queue, so SetStatusLine does not start a second one.
	/// </summary>
	private bool					  running;
	private Queue<string>			  queue = new Queue<string>(1);

	public static IEnumerator Load()
	{
		return Load(SceneRegistry.Scene.CoreGameOverlay);
	}

	/// <summary>
	/// Waits two frames before detaching every child widget's anchor, so widgets keep the placement
	/// they had reached by then. It then registers the object for ASCII font precaching and hides
	/// both templates, which serve only as sources for cloning.
	/// </summary>
	private IEnumerator Start()
	{
		yield return 0;
		yield return 0;

		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		foreach (UIWidget w in widgets)
		{
			w.SetAnchor(null);
		}

		PerSceneSingleton<FontPrecache>.Instance.Add(gameObject, FontPrecache.Class.Ascii);
		if (heroTemplate != null)
			heroTemplate.SetActive(false);
		if (skillTemplate != null)
			skillTemplate.SetActive(false);

		Singleton<StartupManager>.Instance.Callback(delegate {
		});
	}

	/// <summary>
	/// Increments before formatting, so the first id is "GUIO001" and the seventh is "GUIO007";
	/// past 999 the padding simply widens.
	/// </summary>
	private string NextId()
	{
		index++;
		return string.Format("GUIO{0:000}", index);
	}

	/// <summary>
	/// Does nothing when no game view exists or its mission is completed; otherwise hands the quit
	/// request to GameManager.
	/// </summary>
	private void	OnSettingsButton()
	{
		Log.Debug("OnSettingsButton()");
		if (GUIGameImp.Instance == null || GUIGameImp.Instance.missionCompleted)
			return;
		Singleton<GameManager>.Instance.OnQuitButton();
	}

	/// <summary>
	/// Returns null when the template or its parent is missing. The clone is made under the
	/// template's parent, renamed and activated while the template itself stays hidden. It is then
	/// initialized, and the parent's UIGrid is repositioned so the new card gets its slot.
	/// </summary>
	public GUIHeroInterface AddHero()
	{
		if (heroTemplate == null || heroTemplate.transform == null || heroTemplate.transform.parent == null)
			return null;
		GameObject host = heroTemplate.transform.parent.InstantiateAsChild(heroTemplate);
		host.name = NextId();
		host.SetActive(true);
		GUIHeroImp result = host.GetComponentInChildren<GUIHeroImp>();
		result.Initialize();
		heroTemplate.transform.parent.GetComponent<UIGrid>().Reposition();
		return result;
	}

	/// <summary>
	/// Only GUIHeroImp instances can be forced; any other implementation, or null, is ignored.
	/// </summary>
	public void ForceHero(GUIHeroInterface newHero)
	{
		GUIHeroImp hero = newHero as GUIHeroImp;
		if (hero != null)
			hero.ForceSelected();
	}
	
	/// <summary>
	/// Clones the skill template under its parent with a fresh id and returns the first
	/// GUISkillInterface found in the clone.
	/// </summary>
	public GUISkillInterface AddSkill()
	{
		GameObject host = skillTemplate.transform.parent.InstantiateAsChild(skillTemplate);
		host.name = NextId();
		host.SetActive(true);
		return host.GetComponentInChildren<GUISkillInterface>();
	}

	/// <summary>
	/// The template is unparented during DestroyChildren so it survives the purge of every cloned
	/// skill. It is then put back so later AddSkill calls still find the container.
	/// </summary>
	public void ClearSkills()
	{
		if (skillTemplate == null || skillTemplate.transform == null || skillTemplate.transform.parent == null)
			return;
		Transform parent = skillTemplate.transform.parent;
		skillTemplate.transform.parent = null;
		parent.DestroyChildren();
		skillTemplate.transform.parent = parent;
	}

	public void SetMissionProgress(float proportion)
	{
	}

	/// <summary>
	/// An empty formatted time makes the label transparent. Whenever the label or the stopwatch has
	/// alpha under 0.5, it fades in over statusTransitionSecs, which reveals them again after
	/// Display faded the stopwatch out.
	/// </summary>
	public void SetMissionTimeLeft(long seconds)
	{
		countdownText.text = TimeFormatUtils.FormatSeconds(seconds, TimeFormatUtils.Style.WithZeros);
		if (string.IsNullOrEmpty(countdownText.text))
			countdownText.alpha = 0;
		if (countdownText.alpha < 0.5)
			HOTween.To(countdownText, statusTransitionSecs, new TweenParms().Prop("alpha", 1));
		if (stopwatchIcon.alpha < 0.5)
			HOTween.To(stopwatchIcon, statusTransitionSecs, new TweenParms().Prop("alpha", 1));
	}

	/// <summary>
	/// A Display that is already running picks the new message up from the queue itself.
	/// </summary>
	public void SetStatusLine(string message)
	{
		queue.Enqueue(message);
		if (!running)
			StartCoroutine(Display());
	}

	/// <summary>
	/// The text is refilled from the translation table on every call; a missing key logs a warning
	/// and leaves the previous text.
	/// </summary>
	public void ShowSpectatorText(bool show)
	{
		spectatorText.gameObject.SetActive(show);
		string spectatorString;
		if (Singleton<TranslateManager>.Instance.TryGet("pvp_spectator_text", out spectatorString))
		{
			spectatorText.text = spectatorString;
		}
		else
		{
			Log.Warning("Loc key not found: pvp_spectator_text");
		}
	}

	/// <summary>
	/// First clears the line. If text is showing or the status is visible, both the stopwatch and
	/// the status fade out and the coroutine waits for the status fade; otherwise both snap to
	/// transparent. Each message then replaces the text, fades in if needed and holds for
	/// statusDelay. Once the queue is empty, the line fades out and its text is cleared.
	/// </summary>
	private IEnumerator Display()
	{
		running = true;
		if (!string.IsNullOrEmpty(missionStatus.text) || missionStatus.alpha > 0.1f)
		{
			HOTween.To(stopwatchIcon, statusTransitionSecs, new TweenParms().Prop("alpha", 0));
			yield return StartCoroutine(HOTween.To(missionStatus, statusTransitionSecs, new TweenParms().Prop("alpha", 0)).WaitForCompletion());
		}
		else
		{
			stopwatchIcon.alpha = 0;
			missionStatus.alpha = 0;
		}
		while (queue.Count > 0)
		{
			string message = queue.Dequeue();
			missionStatus.text = message;
			if (missionStatus.alpha < 0.5)
				HOTween.To(missionStatus, statusTransitionSecs, new TweenParms().Prop("alpha", 1));
			yield return statusDelay;
		}
		yield return StartCoroutine(HOTween.To(missionStatus, statusTransitionSecs, new TweenParms().Prop("alpha", 0)).WaitForCompletion());
		missionStatus.text = string.Empty;
		
		// Messages that arrive during the final fade find running still true, so SetStatusLine
		// starts nothing for them. A fresh Display is launched and this one exits, leaving running
		// set.
		if (queue.Count > 0)
		{
			// There are more messages in the queue.  Start over,
			StartCoroutine(Display());
			yield break;
		}
		running = false;
	}

	/// <summary>
	/// The first three messages arrive 1.5 s apart, inside the 3 s hold, so they stack in the
	/// queue; the fourth comes 7.5 s after the third.
	/// </summary>
	private IEnumerator	TestStatus()
	{
		WaitForSeconds delay = new WaitForSeconds(1.5f);
		yield return delay;
		SetStatusLine("One");
		yield return delay;
		SetStatusLine("Two");
		yield return delay;
		SetStatusLine("Three");
		yield return delay;
		yield return delay;
		yield return delay;
		yield return delay;
		yield return delay;
		SetStatusLine("Four");
	}

	/// <summary>
	/// Ticks once a second: a start of 3 shows 3, 2, 1 and 0, then stops when seconds reaches -1.
	/// </summary>
	private IEnumerator	TestTimer(float seconds)
	{
		WaitForSeconds	delay = new WaitForSeconds(1);

		while (seconds >= 0)
		{
			SetMissionTimeLeft((long)seconds);
			--seconds;
			yield return delay;
		}
	}
}
