/*
 * Pools inactive copies of a prefab parented under the pool, activating them when handed out and
 * deactivating them on return.
 */
using UnityEngine;

namespace BridaFen.Common.ObjectPool.Sync {
	public class GameObjectSyncPool : SyncObjectPool<GameObject> {
		[SerializeField]
		private GameObject prefab;

		public GameObject Prefab {
			get { return prefab; }

			set {
				// The prefab can change while unset or before the pool is ready; a filled pool
				// keeps it so all copies stay alike.
				if(prefab == null || !IsReady) {
					prefab = value;
				}
				else {
					Debug.LogWarning(">>>GameObjectSyncPool.Prefab:: Prefab already set. Cannot change the prefab if the pool is already filled");
				}
			}
		}

		[SerializeField]
		private bool resetTransform;

		private int creationCount;

		protected override GameObject createObject() {
			GameObject tmpObj = Instantiate(prefab) as GameObject;
			// Names count from 1, so the first copy of a prefab named Coin is called -[1]Coin.
			tmpObj.gameObject.name = "-[" + ++creationCount + "]" + prefab.name;
			tmpObj.transform.parent = transform;
			tmpObj.transform.localScale = Vector3.one;
			tmpObj.transform.localRotation = Quaternion.identity;
			tmpObj.transform.localPosition = Vector3.zero;
			tmpObj.SetActive(false);
			return tmpObj;
		}

		protected override void processAskedObject(GameObject asked) {
			asked.SetActive(true);
		}

		protected override void processReturnedObject(GameObject returned) {
			// Reparenting brings back objects callers moved elsewhere; the transform is reset only
			// when resetTransform is set.
			returned.transform.parent = transform;

			if(resetTransform) {
				returned.transform.localScale = Vector3.one;
				returned.transform.localRotation = Quaternion.identity;
				returned.transform.localPosition = Vector3.zero;
			}

			returned.SetActive(false);
		}
	}
}
