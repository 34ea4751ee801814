// Stands in for the Unity engine's UnityEngine.Coroutine: a routine that the engine resumes each frame.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        IEnumerator routine;
        internal float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// Runs to the next yield; after a WaitForSeconds it waits that long before it runs again.
        /// </summary>
        internal void MoveNext()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            if (wait != null)
                resumeAt = Time.time + wait.seconds;
        }
    }
}
