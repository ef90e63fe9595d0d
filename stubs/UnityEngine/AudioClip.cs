// Stand-in for Unity (UnityEngine): AudioClip, a sound (a blank placeholder: only its name is real).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
