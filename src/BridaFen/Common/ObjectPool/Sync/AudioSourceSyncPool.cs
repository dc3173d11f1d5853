/*
 * Pools inactive GameObjects that each carry an AudioSource, parented under the pool. Handing one
 * out activates it; taking it back clears its clip and deactivates it.
 */
using UnityEngine;

namespace BridaFen.Common.ObjectPool.Sync {
	public class AudioSourceSyncPool : SyncObjectPool<AudioSource> {
		public AudioSourceSyncPool() {
		}

		protected override AudioSource createObject() {
			GameObject tmpGo = new GameObject();
			tmpGo.transform.parent = transform;
			AudioSource tmpObj = tmpGo.AddComponent<AudioSource>();
			tmpObj.gameObject.name = "-SFXAudioSource";
			tmpObj.gameObject.SetActive(false);

			// Runs for every object created, including ones added when the pool grows, so it must
			// be set before the fill to reach the first objects.
			if(onCreate != null) {
				onCreate(tmpObj);
			}
			
			return tmpObj;
		}

		protected override void processAskedObject(AudioSource asked) {
			asked.gameObject.SetActive(true);
		}

		protected override void processReturnedObject(AudioSource returned) {
			returned.clip = null;
			returned.gameObject.SetActive(false);
		}

		private System.Action<AudioSource> onCreate;

		public void SetOnCreateAction(System.Action<AudioSource> action) {
			onCreate = action;
		}
	}
}
