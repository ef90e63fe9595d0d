/*
 * Loads assets from Resources and instantiates prefab copies with their scale reset to one.
 */
using UnityEngine;

public static class ResourceLoader
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static GameObject CreateObject(string path, bool isAllowNull = false)
    {
        var original = Load<GameObject>(path);
        // A missing prefab returns null only when isAllowNull is set; otherwise the method throws
        // with the path in the message.
        if (original == null)
        {
            if (isAllowNull)
            {
                return null;
            }
            else
            {
                throw new System.Exception("Resource is null: " + path);
            }
        }

        var obj = GameObject.Instantiate(original);
        obj.transform.localScale = Vector3.one;
        // Toggling the active state makes Unity run OnDisable and then OnEnable again on the new
        // copy.
        obj.SetActive(false);
        obj.SetActive(true);

        return obj;
    }

    public static GameObject CreateObject(Object original)
    {
        // original must be a GameObject; the as cast yields null otherwise, and the next line
        // would then throw.
        var obj = GameObject.Instantiate(original) as GameObject;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);
        obj.SetActive(true);

        return obj;
    }
}
