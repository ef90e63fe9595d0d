// Stand-in for Unity (UnityEngine.Assertions): Assert; a failed assertion is logged as an error, as in Unity.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsNotNull<T>(T value) where T : class
        {
            if (value is null || (value is Object obj && !Object.IsAlive(obj)))
            {
                Debug.LogError("Assertion failed: value is null (" + typeof(T).Name + ")");
            }
        }
    }
}
