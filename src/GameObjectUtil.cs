/*
 * Clones a prefab, together with its components and children, and places the copy at a given world
 * position.
 */
using UnityEngine;

public class GameObjectUtil {
    public static GameObject Instantiate(GameObject prefab, Vector3 position)
    {
        GameObject obj = Object.Instantiate(prefab);
        obj.transform.position = position;
        return obj;
    }
}
