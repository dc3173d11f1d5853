/*
 * Fills the pool at once inside InitPool: pre-fill hook, creation of capacity objects, post-fill
 * hook, then IsReady, so the pool is usable as soon as InitPool returns.
 */
namespace BridaFen.Common.ObjectPool.Sync {
	public abstract class SyncObjectPool<PoolType> : ObjectPool<PoolType> where PoolType : class, new() {
		#region pool filling methods
		protected override void executeFillPool() {
			preFillPool();
			fillPool();
			postFillPool();

			if(!IsReady) {
				IsReady = true;
			}
		}

		protected virtual void preFillPool() {
		}

		protected virtual void fillPool() {
			for(int i = 0; i < capacity; i++) {
				addElement(false);
			}
		}

		protected virtual void postFillPool() {
		}
		#endregion
	}
}
