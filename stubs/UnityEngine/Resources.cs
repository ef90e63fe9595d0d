// Stand-in for Unity (UnityEngine): Resources, loading prefab files and blank art by path.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The prefab at the path, or null.</summary>
        public static Object Load(string path) => ResourceStore.LoadPrefab(path);

        /// <summary>GameObject (or Object): the prefab, or null. Art (Sprite, AudioClip, Font...): a blank.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(GameObject)))
            {
                return ResourceStore.LoadPrefab(path) as T;
            }
            return (T)ResourceStore.Placeholder(typeof(T), path);
        }

        /// <summary>A sheet of blank placeholders (see ResourceStore.SheetLength).</summary>
        public static T[] LoadAll<T>(string path) where T : Object => ResourceStore.Sheet<T>(path);
    }
}
