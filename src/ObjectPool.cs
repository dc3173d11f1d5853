/*
 * Recycles GameObjects through a FIFO queue. AddToPool parks an object under a far-off child root,
 * optionally disabling its MonoBehaviours and deactivating it. GetPooledObject reverses those
 * steps for the oldest parked object. PrecacheObjectsInPool fills the queue with clones up front,
 * and destroying the pool destroys every object still queued. Awake must run before AddToPool,
 * because AddToPool needs poolRoot.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
	Transform poolRoot;
	readonly Queue<GameObject> pool = new Queue<GameObject>();
	public bool disableAllComponents = false;
	public bool deactivateInPool = true;

	public Queue<GameObject> Pool { get { return pool; } }

	void Awake() {
		var poolObject = new GameObject();
		poolObject.name = "object pool";
		poolRoot = poolObject.transform;
		transform.MakeChild(poolRoot);
		// Parks pooled objects far from the origin, so objects kept active when deactivateInPool
		// is false stay out of view.
		poolRoot.position = new Vector3(10000000.0f, 10000000.0f, 10000000.0f);
	}
	
	
	public void SetName(string name) {
		poolRoot.name = name;
	}

	public GameObject GetPooledObject(Transform parent = null) {
		if(pool.Count > 0) {
			var go = pool.Dequeue();	
			if(parent != null) {
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
			}
			if(deactivateInPool) {
				go.SetActive(true);
			}
			if(disableAllComponents) {
				var mbs = go.GetComponentsInChildren<MonoBehaviour>();
				foreach(var mb in mbs) {
					mb.enabled = true;
				}
			}
			return go;
		}
		// An empty pool returns null; no new instance is created here.
		return null;
	}

	
	public void PrecacheObjectsInPool(GameObject baseObject, int numInstances) {
		for(int i=0; i<numInstances; i++) {
			GameObject instance = Instantiate(baseObject) as GameObject;
			AddToPool(instance);		
		}
	}

	
	public void AddToPool(GameObject poolObject) {
		pool.Enqueue(poolObject);
		poolObject.transform.parent = poolRoot; 
		poolObject.transform.localPosition = Vector3.zero;
		if(disableAllComponents) {
			var mbs = poolObject.GetComponentsInChildren<MonoBehaviour>();
			foreach(var mb in mbs) {
				mb.enabled = false;
			}
		}
		if(deactivateInPool)
			poolObject.SetActive(false);
	}
	
	void OnDestroy() {
		foreach(var o in pool) {
			Destroy(o);
		}
		pool.Clear();
	}
}
