// Stand-in for the object pool library: extension methods on any component. CreatePool makes
// inactive copies of a prefab, Spawn takes one (or makes one) under a parent, Recycle puts it back.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ObjectPool
{
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	static ObjectPool()
	{
		Engine.OnReset += () => { pools.Clear(); spawned.Clear(); };
	}

	public static void CreatePool<T>(this T prefab, int initialSize) where T : Component
	{
		if (pools.ContainsKey(prefab.gameObject)) return;
		List<GameObject> list = new List<GameObject>();
		pools[prefab.gameObject] = list;
		for (int i = 0; i < initialSize; i++)
		{
			GameObject obj = Object.Instantiate(prefab.gameObject);
			obj.SetActive(false);
			list.Add(obj);
		}
	}

	public static T Spawn<T>(this T prefab, Transform parent) where T : Component
	{
		return Spawn(prefab, parent, Vector3.zero);
	}

	public static T Spawn<T>(this T prefab, Transform parent, Vector3 position) where T : Component
	{
		List<GameObject> list;
		if (!pools.TryGetValue(prefab.gameObject, out list)) pools[prefab.gameObject] = list = new List<GameObject>();
		GameObject obj;
		if (list.Count > 0) { obj = list[list.Count - 1]; list.RemoveAt(list.Count - 1); }
		else obj = Object.Instantiate(prefab.gameObject);
		obj.transform.parent = parent;
		obj.transform.localPosition = position;
		obj.SetActive(true);
		spawned[obj] = prefab.gameObject;
		return (T)(object)obj.GetComponent(typeof(T));
	}

	/// <summary>Puts a spawned object back in its pool; one that was not spawned is destroyed.</summary>
	public static void Recycle<T>(this T obj) where T : Component
	{
		GameObject prefab;
		if (!spawned.TryGetValue(obj.gameObject, out prefab)) { Object.Destroy(obj.gameObject); return; }
		spawned.Remove(obj.gameObject);
		pools[prefab].Add(obj.gameObject);
		obj.gameObject.SetActive(false);
		obj.transform.parent = null;
	}

	public static void RecycleAll<T>(this T prefab) where T : Component
	{
		foreach (GameObject obj in spawned.Where(p => p.Value == prefab.gameObject).Select(p => p.Key).ToArray())
			obj.transform.Recycle();
	}
}
