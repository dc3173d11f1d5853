/*
 * Keeps reusable objects, each wrapped with an in-use flag, without Unity types, writing its
 * messages to the console. A subclass supplies createObject and an executeFillPool that adds
 * capacity wrappers through addElement and then sets IsReady. GetObject scans round-robin for a
 * free wrapper, flags it and runs the hooks; ReturnObject finds the wrapper through refDict and
 * clears the flag. listPool and refDict hold the same wrappers and change together.
 */
using System.Collections.Generic;

namespace BridaFen.Common.ObjectPool {
	public abstract class IndependentObjectPool<PoolType> where PoolType : class {
		#region vars
		#region private vars
		private bool _ready = false;
		#endregion
		
		#region protected vars
		/// <summary>
		/// Index of the wrapper handed out last; the next scan starts one slot past it.
		/// </summary>
		protected int currentIndex = 0;
		protected int currentInUse = 0;
		protected int currentOverLimit = 0;
		#endregion
		#endregion

		#region accessors
		public int Capacity {
			get { return capacity; }

			set {
				// Capacity is fixed once the pool is ready, since getFirstAvailable indexes
				// listPool up to capacity.
				if(!IsReady) {
					capacity = value;
				}
				else {
					System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.SetCapacity:: Capacity already set");
				}
			}
		}

		public int ObjectsCreated {
			get {
				return listPool.Count;
			}
		}

		public bool IsReady {
			get { return _ready; }

			// Each assignment invokes the ready callback, whatever the value.
			protected set {
				_ready = value;

				if(myCallback != null) {
					myCallback();
				}
			}
		}

		public int ElementsUsed {
			get {
				return currentInUse;
			}
		}

		public bool AutoIncreasePool {
			get {
				return autoIncreasePool;
			}

			set {
				autoIncreasePool = value;
			}
		}

		public int OverLimitCount {
			get {
				return currentOverLimit;
			}
		}
		#endregion

		#region mehtods
		#region Object Pool Actions
		protected System.Action myCallback = null;

		#region SetReadyCallback
		/// <summary>
		/// Only the first non-null callback is kept; later ones are ignored.
		/// </summary>
		public void SetReadyCallback(System.Action callback) {
			if(myCallback == null) {
				myCallback = callback;
			}
		}
		#endregion
		#endregion

		#region Constructors
		public IndependentObjectPool() {
		}
		#endregion

		#region InitPool method
		public void InitPool() {
			InitPool(capacity);
		}

		/// <summary>
		/// listPool reserves max slots before filling; a negative max makes List.Capacity throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void InitPool(int max) {
			if(!IsReady) {
				capacity = max;
				listPool.Capacity = capacity;
				executeFillPool();
			}
			else {
				System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.InitPool:: Pool is already initiated");
			}
		}
		#endregion

		#region CreateObject method
		protected abstract PoolType createObject();
		#endregion

		#region pool filling methods
		protected abstract void executeFillPool();
		#endregion

		#region add element methods
		/// <summary>
		/// lockList is false during the initial fill and true when growing on demand.
		/// Dictionary.Add throws if createObject returns an object already held by the pool.
		/// </summary>
		protected ObjectPoolWrap<PoolType> addElement(bool lockList) {
			ObjectPoolWrap<PoolType> oPool = new ObjectPoolWrap<PoolType>(createObject());

			if(lockList) {
				lock(myListLock) {
					listPool.Add(oPool);
					refDict.Add(oPool.ContainedObject, oPool);
				}
			}
			else {
				listPool.Add(oPool);
				refDict.Add(oPool.ContainedObject, oPool);
			}
			
			return oPool;
		}
		#endregion

		#region get / return pool methods
		#region GetObject method
		public PoolType GetObject() {
			if(!CheckReady()) {
				return null;
			}
			
			// getFirstAvailable and addElement take this lock again; C# locks are reentrant on one
			// thread, so this does not deadlock.
			lock(myListLock) {
				ObjectPoolWrap<PoolType> oPool = getFirstAvailable();

				if(oPool == null) {
					return null;
				}

				oPool.InUse = true;
			
				// The subclass hook runs before the onGet action, so the action sees the object
				// already prepared.
				processAskedObject(oPool.ContainedObject);

				if(onGetAction != null) {
					onGetAction(oPool.ContainedObject);
				}
			
				currentInUse++;
				return oPool.ContainedObject;
			}
		}

		private System.Action<PoolType> onGetAction;

		public void SetOnGetAction(System.Action<PoolType> onGet) {
			onGetAction = onGet;
		}
		#endregion

		#region ReturnObject method
		public bool ReturnObject(PoolType data) {
			if(!CheckReady()) {
				return false;
			}
			
			lock(myListLock) {
				// Objects this pool did not create fall through to the message below and return
				// false; a null data makes ContainsKey throw ArgumentNullException.
				if(refDict.ContainsKey(data)) {
					refDict[data].InUse = false;
					
					processReturnedObject(data);

					if(onReturnAction != null) {
						onReturnAction(data);
					}
					
					currentInUse--;
					return true;
				}
			}

			System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.ReturnObject:: Element not from this Pool");
			return false;
		}

		private System.Action<PoolType> onReturnAction;

		public void SetOnReturnAction(System.Action<PoolType> onReturn) {
			onReturnAction = onReturn;
		}
		#endregion

		#region IsFromThisPool method
		public bool IsFromThisPool(PoolType data) {
			if(refDict.ContainsKey(data)) {
				return true;
			}

			return false;
		}
		#endregion
		#endregion

		#region ApplyAllPool method
		public void ApplyAllPool(System.Action<PoolType> action) {
			for(int i = 0; i < listPool.Count; i++) {
				action(listPool[i].ContainedObject);
			}
		}

		/// <summary>
		/// Only wrappers whose InUse equals inUseObjects are passed, so false visits idle objects.
		/// </summary>
		public void ApplyAllPool(System.Action<PoolType> action, bool inUseObjects) {
			for(int i = 0; i < listPool.Count; i++) {
				if(listPool[i].InUse == inUseObjects) {
					action(listPool[i].ContainedObject);
				}
			}
		}
		#endregion

		#region get available pool object
		protected ObjectPoolWrap<PoolType> getFirstAvailable() {
			lock(myListLock) {
				// A capacity of 0 skips the scan and goes straight to growth or null.
				if(capacity > 0) {
					// Example: capacity 4 and currentIndex 3 test indexes 0, 1, 2, 3 in that
					// order; as currentIndex starts at 0, the first object handed out is index 1.
					int indTestNow = (currentIndex + 1) % capacity;

					for(int tested = 0; tested < capacity; tested++) {
						if(!listPool[indTestNow].InUse) {
							currentIndex = indTestNow;
							return listPool[indTestNow];
						}

						indTestNow = (indTestNow + 1) % capacity;
					}
				}
			}

			// Growth happens under GetObject's lock, so a scan never sees the raised capacity
			// before the wrapper is in the list; capacity grows by one and the new wrapper is
			// returned for immediate use, and it is also counted in OverLimitCount.
			if(autoIncreasePool) {
				System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.getFirstAvailable:: Increasing capacity since all elements are in Use => " + (capacity + 1));
				capacity++;
				currentOverLimit++;
				return addElement(true);
			}
			else {
				System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.getFirstAvailable:: No available objects in the pool.");
			}
			
			return null;
		}
		#endregion

		#region check functions
		protected bool CheckReady() {
			if(!IsReady) {
				System.Console.WriteLine(">>>ObjectPool<" + typeof(PoolType).Name + ">.CheckReady:: Pool is not ready");
				return false;
			}
			
			return true;
		}
		#endregion
		#endregion

		#region vars
		#region protected vars
		protected object myListLock = new object();
		protected List<ObjectPoolWrap<PoolType>> listPool = new List<ObjectPoolWrap<PoolType>>();
		/// <summary>
		/// Reverse lookup from pooled object to wrapper, so return and membership checks need no
		/// scan.
		/// </summary>
		protected Dictionary<PoolType, ObjectPoolWrap<PoolType>> refDict = new Dictionary<PoolType, ObjectPoolWrap<PoolType>>();
		
		protected int capacity;

		protected bool autoIncreasePool;
		#endregion
		#endregion
		
		#region process object methods
		protected virtual void processAskedObject(PoolType asked) {
		}

		protected virtual void processReturnedObject(PoolType returned) {
		}
		#endregion
	}
}
