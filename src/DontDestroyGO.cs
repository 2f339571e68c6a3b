using UnityEngine;

/// <summary>
/// A component that lives on its own GameObject, made once and kept for the whole run.
/// </summary>
public class DontDestroyGO<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _Instance = null;

    protected static void CreateDontDestroyGO()
    {
        if (_Instance == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(go);
            _Instance = go.AddComponent<T>();
        }
    }
} // DontDestroyGO
