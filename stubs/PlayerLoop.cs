// Plain stand-in for the host's part of the Unity player: it runs frames on a simulated clock,
// so that runs and tests repeat exactly.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly Queue<string[]> messages = new Queue<string[]>();
        static Touch[] nextTouches = new Touch[0];

        /// <summary>
        /// Queues a message from the Java side; the next frame delivers it by GameObject name.
        /// </summary>
        internal static void Post(string gameObjectName, string methodName, string message)
        {
            messages.Enqueue(new[] { gameObjectName, methodName, message });
        }

        /// <summary>
        /// Puts a touch at a screen point; it stands in TouchPhase.Began for the next frame only.
        /// </summary>
        public static void Tap(float x, float y)
        {
            nextTouches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 { x = x, y = y } } };
        }

        /// <summary>
        /// Runs one frame: advances the clock by step seconds, delivers the messages queued before
        /// it, resumes the coroutines that are due, then calls LateUpdate.
        /// </summary>
        public static void Frame(float step)
        {
            Time.now += step;
            Input.touches = nextTouches;
            nextTouches = new Touch[0];
            for (int n = messages.Count; n > 0; n--)
            {
                string[] message = messages.Dequeue();
                GameObject target = GameObject.Find(message[0]);
                if (target != null)
                    target.SendMessage(message[1], message[2]);
            }
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.ResumeCoroutines();
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.enabled)
                    behaviour.Send("LateUpdate");
            Input.touches = new Touch[0];
        }
    }
}
