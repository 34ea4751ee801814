using UnityEngine;

public class Singleton<T> where T : Object {
    /// <summary>
    /// The scene's active instance, or null where the scene has none.
    /// </summary>
    public static T GetInstance()
    {
        return Object.FindObjectOfType<T>();
    }
}
