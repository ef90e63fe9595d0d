/*
 * Counts overlapping loads and shows its own GameObject while the count is above zero; KeyManager
 * reads IsLoading to freeze input. A callback can be stored per LoadType at BeginLoad, and it runs
 * when EndLoad is called with that type.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LoadingComponent : MonoBehaviour
{
    private static LoadingComponent instance;
    public static LoadingComponent Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    Text loadingText;

    private int loadCount;
    public bool IsLoading
    {
        get
        {
            return loadCount > 0;
        }
    }

    private Dictionary<LoadType, System.Action> endCallbacks = new Dictionary<LoadType, System.Action>();

    protected void Awake()
    {
        if (instance != null)
        {
            LogService.LogError("LoadingComponent is already initialized.");
        }
        instance = this;

        // Starts hidden until the first BeginLoad.
        gameObject.SetActive(false);
    }

    public void BeginLoad(LoadType type, System.Action endCallback = null)
    {
        loadCount++;

        gameObject.SetActive(true);

        // LoadType.NONE never stores a callback, and passing null keeps any callback already
        // stored for that type.
        if (type != LoadType.NONE)
        {
            if (endCallback != null)
            {
                endCallbacks[type] = endCallback;
            }
        }
    }

    public void EndLoad(LoadType type)
    {
        loadCount--;
        if (loadCount <= 0)
        {
            gameObject.SetActive(false);
        }

        // The callback stays in the dictionary after running, so later EndLoad calls with the same
        // type run it again.
        if (endCallbacks.ContainsKey(type))
        {
            endCallbacks[type]();
        }
    }
}
