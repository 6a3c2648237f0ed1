using UnityEngine;

/// <summary>
/// The one instance of T: the one in the scene, else one made on first use on an object of its own that stays across scenes.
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
                var container = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(container);
                instance = container.AddComponent<T>();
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
