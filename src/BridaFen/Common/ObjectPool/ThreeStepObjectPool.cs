/*
 * Fills the Unity-free pool synchronously: pre-fill hook, capacity objects added through
 * addElement, post-fill hook, then IsReady, which fires the ready callback.
 */
namespace BridaFen.Common.ObjectPool {
	public abstract class ThreeStepObjectPool<PoolType> : IndependentObjectPool<PoolType> where PoolType : class, new() {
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
