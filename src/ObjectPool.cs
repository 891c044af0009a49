using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps objects made from the scene's prefabs for reuse; an object is known by its prefab's name.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public static ObjectPool instance;

	//Prefabs this pool makes, set in the scene
	public GameObject[] objectPrefabs;

	private Dictionary<string, List<GameObject>> pooledObjects = new Dictionary<string, List<GameObject>>();

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// A pooled object of that type made active again, else a new copy of its prefab unless
	/// onlyPooled, else null.
	/// </summary>
	public GameObject GetObjectForType (string objectType, bool onlyPooled) {
		if (pooledObjects.ContainsKey(objectType) && pooledObjects[objectType].Count > 0) {
			GameObject pooledObject = pooledObjects[objectType][0];
			pooledObjects[objectType].RemoveAt(0);
			pooledObject.SetActive(true);
			return pooledObject;
		}
		if (!onlyPooled) {
			foreach (GameObject prefab in objectPrefabs) {
				if (prefab.name.Equals(objectType)) {
					GameObject newObject = (GameObject)Instantiate(prefab);
					newObject.name = objectType;
					return newObject;
				}
			}
		}
		return null;
	}

	//Keeps the object for reuse
	public void PoolObject (GameObject obj) {
		if (!pooledObjects.ContainsKey(obj.name)) {
			pooledObjects[obj.name] = new List<GameObject>();
		}
		pooledObjects[obj.name].Add(obj);
	}
}
