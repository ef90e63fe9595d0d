// Stand-in for Unity (UnityEngine): the coroutine scheduler (yield return null and WaitForSeconds).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now, as Unity does.</summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            Advance(coroutine);
            if (!coroutine.Done)
            {
                s_running.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>Resumes each waiting routine once, after Update (not one started or stepped earlier in this
        /// frame; one started between frames resumes in the next). A routine ends with its owner's object, or when
        /// that object is inactive. Any yielded value but WaitForSeconds (null, ...) waits one frame.</summary>
        internal static void Run()
        {
            foreach (Coroutine coroutine in s_running.ToArray())
            {
                if (coroutine.Done)
                {
                    continue;
                }
                if (!Object.IsAlive(coroutine.Owner) || !coroutine.Owner.gameObject.ActiveInHierarchy)
                {
                    coroutine.Done = true;
                }
                else if (coroutine.LastFrame != Time.Frame && Time.time >= coroutine.ResumeTime)
                {
                    Advance(coroutine);
                }
            }
            s_running.RemoveAll(coroutine => coroutine.Done);
        }

        internal static void Clear() => s_running.Clear();

        private static void Advance(Coroutine coroutine)
        {
            coroutine.LastFrame = Scene.InFrame ? Time.Frame : -1;
            try
            {
                if (!coroutine.Routine.MoveNext())
                {
                    coroutine.Done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                coroutine.Done = true;
                Messages.Report("a coroutine of " + coroutine.Owner.GetType().FullName, e);
                return;
            }
            WaitForSeconds wait = coroutine.Routine.Current as WaitForSeconds;
            coroutine.ResumeTime = wait is null ? 0f : Time.time + wait.Seconds;
        }
    }
}
