/*
 * Pairs one pooled object with the flag GetObject and ReturnObject toggle.
 */
namespace BridaFen.Common.ObjectPool {
	public class ObjectPoolWrap<ObjectType> {
		public bool InUse;
		public ObjectType ContainedObject;

		public ObjectPoolWrap(ObjectType reference) {
			InUse = false;
			ContainedObject = reference;
		}
	}
}
