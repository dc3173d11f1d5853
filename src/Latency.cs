/*
 * Shows network latency on a GUIText, refreshed every 0.05 seconds by a coroutine, and measures
 * how long a world tap takes to come back as a local move. At Awake the object destroys itself
 * when the network stat display is turned off in AppConfig. Start subscribes to InputManager taps,
 * which are queued with their real-time start. It also subscribes to EntityManager local moves,
 * each of which is matched to a queued tap within 0.1 units. The elapsed milliseconds go into a
 * static field that the display reads, and the text color follows the higher of the two server
 * latencies.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/***************************************
 *
 * Latency
 *
 * Class instantiated once at application start
 * that outputs latency information to a GUIText Unity
 * object.
 *
 **************************************/
public class Latency : MonoBehaviour
{
    /// <summary>
    /// Zero means no measurement, which the display shows as "-". Every new tap resets it to zero
    /// until that tap's move arrives.
    /// </summary>
    public static int tapResponseLatency = 0;
    /// <summary>
    /// The placeholders are filled in argument order: current latency, next latency, tap latency,
    /// UDP availability and paused state, even though the text shows the UDP value first.
    /// </summary>
    private const string outputString = "UDP: {3}; prev: {0} ms; next: {1} ms; input: {2} ms; Paused: {4}";

    private struct worldTap
    {
        public float tapStartTime;
        public Vector3 tapCoordinate;
    }

    //temporary hack until a better time/place to capture tap-to-response latency
    void AddWorldTap(Vector3 point, GameObject hitObject)
    {
        //if ray didn't cast deep enough to hit glob exclusive mask planes
        if (hitObject != null)
            return;

        // A new tap hides the previous measurement until a matching move is seen.
        tapResponseLatency = 0;
        recentWorldTaps.Add(new worldTap() { tapStartTime = Time.realtimeSinceStartup, tapCoordinate = point });
    }

    void CalculateMoveLatency(Vector3 point)
    {
        float endTime = Time.realtimeSinceStartup;

        //loop through all pending user taps to find a valid matching point
        int validWorldTapIndex = recentWorldTaps.FindIndex(it => Vector3.Distance(it.tapCoordinate, point) < 0.1f);
        if (validWorldTapIndex == -1)
        {
            return;
        }

        // For example, taps at 1.00 s and 1.20 s with a move matching the second at 1.35 s give
        // (1.35 − 1.20) × 1000 = 150 ms. The cast truncates toward zero, and RemoveRange(0, 2)
        // then drops both taps.
        tapResponseLatency = (int)((endTime - recentWorldTaps[validWorldTapIndex].tapStartTime) * 1000);

        //remove entry and all previous entries from list
        recentWorldTaps.RemoveRange(0, validWorldTapIndex + 1);
    }

    // Use this for initialization
    void Awake()
    {
        if (!AppConfig.enableNetworkStatDisplay)
        {
            // The object destroys itself when the stat display is off.
            Destroy( gameObject );
        }
    }

    private List<worldTap> recentWorldTaps = new List<worldTap>();
    private void Start()
    {
        // Without a GUIText the component disables itself before starting the coroutine or
        // subscribing, so no taps are ever queued.
        if (!GetComponent<GUIText>())
        {
            print("Utility Latency needs a GUIText component!");
            enabled = false;
            return;
        }

        GetComponent<GUIText>().enabled = true;

        StartCoroutine(UpdateDisplay());

        PerSceneSingleton<InputManager>.Instance.Tap += AddWorldTap;
        EntityManager.Instance.LocalMoveReceived += CalculateMoveLatency;
    }

    IEnumerator UpdateDisplay()
    {
        while (true)
        {
            // Until ServerTime exists, nothing is drawn, but the loop keeps waiting and retrying.
            if (Singleton<SessionManager>.Instance.ServerTime != null)
            {
                string outString = string.Format(outputString,
                    Singleton<SessionManager>.Instance.ServerTime.CurrentLatency,
                    Singleton<SessionManager>.Instance.ServerTime.NextLatency,
                    tapResponseLatency > 0 ? tapResponseLatency.ToString() : "-",
                    Singleton<SessionManager>.Instance.UdpGameServerConnection.Available,
                    Singleton<GameManager>.Instance.Paused);

                GetComponent<GUIText>().text = outString;


                // The color follows the worse of the two latencies: above 300 is red, above 200 up
                // to 300 is yellow, anything else is green. For example, 120 and 250 give 250,
                // which shows yellow.
                float maxLatency = Mathf.Max(Singleton<SessionManager>.Instance.ServerTime.CurrentLatency, Singleton<SessionManager>.Instance.ServerTime.NextLatency);


                if (maxLatency > 300)
                {
                    GetComponent<GUIText>().material.color = Color.red;
                }
                else if (maxLatency > 200)
                {
                    GetComponent<GUIText>().material.color = Color.yellow;
                }
                else
                {
                    GetComponent<GUIText>().material.color = Color.green;
                }
            }

            // The wait makes this about 20 refreshes per second. The loop has no exit, so it runs
            // until the object is destroyed.
            yield return new WaitForSeconds(0.05f);
        }
    }
}
