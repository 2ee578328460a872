// Stand-in for SimplePool, the small object-pool script the scripts use for damage numbers, messages and
// list rows. It is a stand-in: only Spawn(prefab) and Despawn(obj), which the scripts call. Spawn hands
// back an inactive pooled copy of the prefab (activated again) or a new Instantiate of it; Despawn
// deactivates a pooled object and keeps it for the next Spawn, and destroys an object no pool made.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool
{
    // prefab -> its idle copies
    private static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>(ReferenceEqualityComparer.Instance);
    // copy -> the prefab it was made from
    private static readonly Dictionary<GameObject, GameObject> members = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

    public static GameObject Spawn(GameObject prefab)
    {
        Stack<GameObject> idle;
        if (!pools.TryGetValue(prefab, out idle))
        {
            idle = new Stack<GameObject>();
            pools[prefab] = idle;
        }
        while (idle.Count > 0)
        {
            GameObject obj = idle.Pop();
            if (obj == null)
            {
                members.Remove(obj);
                continue; // destroyed meanwhile (e.g. with its scene)
            }
            obj.SetActive(true);
            return obj;
        }
        GameObject copy = Object.Instantiate(prefab);
        members[copy] = prefab;
        return copy;
    }

    public static void Despawn(GameObject obj)
    {
        GameObject prefab;
        if (!members.TryGetValue(obj, out prefab))
        {
            Debug.Log("Object '" + obj.name + "' wasn't spawned from a pool. Destroying it instead.");
            Object.Destroy(obj);
            return;
        }
        obj.SetActive(false);
        Stack<GameObject> idle = pools[prefab];
        foreach (GameObject o in idle) if (ReferenceEquals(o, obj)) return; // despawned twice
        idle.Push(obj);
    }
}
