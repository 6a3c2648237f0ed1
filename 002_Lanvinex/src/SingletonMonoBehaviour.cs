using UnityEngine;

/// <summary>
/// The one instance of T: the one in the scene, else one made on first use (from its prefab Resources/Managers/T where
/// there is one, else on an object of its own) that stays across scenes.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            if (instance == null)
            {
                var prefab = Resources.Load<T>("Managers/" + typeof(T).Name);
                instance = prefab != null ? Instantiate(prefab) : new GameObject(typeof(T).Name).AddComponent<T>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
