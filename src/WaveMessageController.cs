/*
 * Turns wave announcements into status-line messages for the game view, one at a time.
 * OnWaveAnnounce queues each announcement and starts Display unless one is already running.
 * Display waits for the data model, looks up a translated message for the wave id and passes it to
 * GUIGameImp, pausing defaultDelaySeconds between messages. OnDisable clears the running flag, and
 * OnEnable restarts Display when announcements are waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TaltaDor.Game;
using TaltaDor.DataModel;

public class WaveMessageController : PerSceneSingleton<WaveMessageController>
{
	public float defaultDelaySeconds = 4.5f;
	
	private bool			  running;
	private Queue<WaveAnnounce>	  queue = new Queue<WaveAnnounce>(1);
	/// <summary>
	/// Built once in Start, so changing defaultDelaySeconds later has no effect.
	/// </summary>
	private WaitForSeconds	  defaultWait;

	void Start()
	{
		defaultWait = new WaitForSeconds(defaultDelaySeconds);
	}

	public void OnWaveAnnounce(WaveAnnounce info)
	{
		queue.Enqueue(info);
		if (!running)
			StartCoroutine(Display());
	}
	
	/// <summary>
	/// Clearing the flag lets a later announcement or OnEnable start a new Display.
	/// </summary>
	private void	OnDisable()
	{
		running = false;
	}

	private void	OnEnable()
	{
		if (queue.Count > 0)
			StartCoroutine(Display());
	}
	
	private IEnumerator	Display()
	{
		running = true;
		while (Model.Instance == null)
			yield return 0;
		// Read once per run; if it is absent, every message in this run is logged as an error and
		// dropped.
		GUIGameImp gameImp = GUIGameImp.Instance;
		while (queue.Count > 0)
		{
			WaveAnnounce info = queue.Dequeue();
			string message;
			// A wave id of "w3" gives the key "wave_announce_w3_message". Announcements without a
			// translation are skipped with no wait.
			if (!PerSceneSingleton<TranslateScene>.Instance.TryGet(string.Format("wave_announce_{0}_message", info.WaveId), out message))
				continue;
			if (gameImp == null)
			{
				Log.Error("Unable to find GUIGameInterface to display WaveAnnounce!");
				continue;
			}
			gameImp.SetStatusLine(message);

			// Each message shown holds the loop for defaultDelaySeconds, 4.5 s unless changed,
			// before the next one is sent.
			yield return defaultWait;
		}
		running = false;
	}

	/// <summary>
	/// Queues one announcement fifteen seconds after running.
	/// </summary>
	private IEnumerator	Test()
	{
		yield return new WaitForSeconds(15);
		OnWaveAnnounce(new WaveAnnounce() {
			WaveId = "tuning_test1_wave1",
		});
	}
}
