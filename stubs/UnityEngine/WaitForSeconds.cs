// Stand-in for Unity (UnityEngine): WaitForSeconds, a coroutine yield that waits game time (Time.time).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; }
    }
}
