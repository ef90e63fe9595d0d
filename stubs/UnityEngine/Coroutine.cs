// Stand-in for Unity (UnityEngine): Coroutine, the handle StartCoroutine returns (run by StandIn.Coroutines).
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
            LastFrame = -1;
        }

        internal MonoBehaviour Owner { get; }

        internal IEnumerator Routine { get; }

        internal bool Done { get; set; }

        internal int LastFrame { get; set; }

        internal float ResumeTime { get; set; }
    }
}
