// Stand-in for Unity (UnityEngine): MonoBehaviour, the base of the game's scripts.
using System.Collections;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private Messages m_messages;

        internal bool Awoken { get; set; }

        internal bool Started { get; set; }

        /// <summary>The script's Awake/Start/Update/FixedUpdate/OnDestroy, looked up once per type.</summary>
        internal Messages Messages => m_messages ??= Messages.For(GetType());

        /// <summary>Runs the routine at once up to its first yield, then once a frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);
    }
}
