/*
 * Fills the pool inside a Unity coroutine, so the work can span frames. The pre-fill, fill and
 * post-fill enumerators are drained one after another, and IsReady turns true only after all three
 * end; until then GetObject and ReturnObject refuse to work.
 */
using UnityEngine;
using System.Collections;

namespace BridaFen.Common.ObjectPool.Async {
	public abstract class AsyncObjectPool<PoolType> : ObjectPool<PoolType> where PoolType : class, new() {
		#region pool filling methods
		protected override void executeFillPool() {
			StartCoroutine(startFillPool());
		}

		private IEnumerator startFillPool() {
			#region pre fill pool
			IEnumerator preEnumerator = preFillPool();

			while(preEnumerator.MoveNext()) {
				yield return preEnumerator.Current;
			}
			#endregion

			#region fill pool
			IEnumerator fillEnumerator = fillPool();

			while(fillEnumerator.MoveNext()) {
				yield return fillEnumerator.Current;
			}
			#endregion

			#region post fill pool
			IEnumerator postEnumerator = postFillPool();

			while(postEnumerator.MoveNext()) {
				yield return postEnumerator.Current;
			}
			#endregion
			
			// Setting IsReady fires the ready callback, so the guard keeps it from firing a second
			// time.
			if(!IsReady) {
				IsReady = true;
			}

			yield return 0;
		}

		protected virtual IEnumerator preFillPool() {
			yield break;
		}

		protected virtual IEnumerator fillPool() {
			for(int i = 0; i < capacity; i++) {
				addElement(false);
			}

			yield break;
		}

		protected virtual IEnumerator postFillPool() {
			yield break;
		}
		#endregion
	}
}
