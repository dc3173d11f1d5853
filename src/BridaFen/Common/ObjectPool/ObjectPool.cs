/*
 * Unity component that keeps reusable objects, each wrapped with an in-use flag, with capacity,
 * autoInit and autoIncreasePool set in the Inspector. Awake can fill the pool; a subclass's
 * executeFillPool adds capacity wrappers through addElement and sets IsReady. GetObject takes the
 * next free wrapper round-robin, flags it and runs the prepare hook and onGet action; ReturnObject
 * looks the object up in refDict, clears the flag and runs the reset hook and onReturn action.
 * Get, return and growth run under myListLock.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BridaFen.Common.ObjectPool {
	public abstract class ObjectPool<PoolType> : MonoBehaviour where PoolType : class {
		#region vars
		#region private vars
		private bool _ready = false;
		#endregion
		
		#region protected vars
		/// <summary>
		/// Slot of the last object handed out; each scan begins at the next slot.
		/// </summary>
		protected int currentIndex = 0;
		/// <summary>
		/// Rises with each successful GetObject and falls with each successful ReturnObject.
		/// </summary>
		protected int currentInUse = 0;
		protected int currentOverLimit = 0;
		#endregion
		#endregion

		#region accessors
		public int Capacity {
			get { return capacity; }

			set {
				if(!IsReady) {
					capacity = value;
				}
				else {
					Debug.LogWarning(">>>ObjectPool<" + typeof(PoolType).Name + ">.SetCapacity:: Capacity already set");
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

			// Each assignment fires the ready callback, whatever the value.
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
		public void SetReadyCallback(System.Action callback) {
			if(myCallback == null) {
				myCallback = callback;
			}
		}
		#endregion
		#endregion

		#region Constructors
		protected ObjectPool() {
		}
		#endregion

		#region unity awake method
		/// <summary>
		/// With autoInit on and capacity not 0 the pool fills here; otherwise a caller must call
		/// InitPool. A synchronous fill sets IsReady before Awake returns, so a ready callback
		/// registered later is not called for that fill.
		/// </summary>
		protected void Awake() {
			if(autoInit && capacity != 0) {
				InitPool();
			}
		}
		#endregion

		#region InitPool method
		public void InitPool() {
			InitPool(capacity);
		}

		/// <summary>
		/// Reserves max slots in listPool before filling; a negative max throws
		/// ArgumentOutOfRangeException from List.Capacity.
		/// </summary>
		public void InitPool(int max) {
			if(!IsReady) {
				capacity = max;
				listPool.Capacity = capacity;
				executeFillPool();
			}
			else {
				Debug.LogWarning(">>>ObjectPool<" + typeof(PoolType).Name + ">.InitPool:: Pool is already initiated");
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
		/// The object goes into both listPool and refDict; true is passed when growing on demand,
		/// false during the fill. Dictionary.Add throws if createObject returns an object the pool
		/// already holds.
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
			
			// getFirstAvailable and addElement lock the same object again; Monitor locks are
			// reentrant, so one thread holds it through the whole handout.
			lock(myListLock) {
				ObjectPoolWrap<PoolType> oPool = getFirstAvailable();

				if(oPool == null) {
					return null;
				}

				oPool.InUse = true;
			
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
				// Unknown objects skip this block and end at the warning below; a null data makes
				// ContainsKey throw ArgumentNullException.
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

			Debug.LogWarning(">>>ObjectPool<" + typeof(PoolType).Name + ">.ReturnObject:: Element not from this Pool");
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
		/// Passing false visits only idle objects, true only those handed out.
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
					// Example with capacity 3 and currentIndex 2: indexes 0, 1 and 2 are tested in
					// that order. As currentIndex starts at 0, the first object handed out is at
					// index 1.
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

			// Grows by one object under GetObject's lock, so a scan never sees the raised capacity
			// before the object is in the list; OverLimitCount records how many were added beyond
			// the initial fill.
			if(autoIncreasePool) {
				Debug.Log(">>>ObjectPool<" + typeof(PoolType).Name + ">.getFirstAvailable:: Increasing capacity since all elements are in Use => " + (capacity + 1));
				capacity++;
				currentOverLimit++;
				return addElement(true);
			}
			else {
				Debug.LogError(">>>ObjectPool<" + typeof(PoolType).Name + ">.getFirstAvailable:: No available objects in the pool.");
			}
			
			return null;
		}
		#endregion

		#region check functions
		protected bool CheckReady() {
			if(!IsReady) {
				Debug.LogWarning(">>>ObjectPool<" + typeof(PoolType).Name + ">.CheckReady:: Pool is not ready");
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
		/// Reverse lookup from a pooled object to its wrapper, used by ReturnObject and
		/// IsFromThisPool.
		/// </summary>
		protected Dictionary<PoolType, ObjectPoolWrap<PoolType>> refDict = new Dictionary<PoolType, ObjectPoolWrap<PoolType>>();
		
		[SerializeField]
		protected int capacity;

		[SerializeField]
		protected bool autoInit;

		[SerializeField]
		protected bool autoIncreasePool;
		#endregion
		#endregion
		
		#region unity methods
		#region process object methods
		/// <summary>
		/// Subclass hooks run under the lock, before the onGet or onReturn action.
		/// </summary>
		protected virtual void processAskedObject(PoolType asked) {
		}

		protected virtual void processReturnedObject(PoolType returned) {
		}
		#endregion
		#endregion
	}
}
