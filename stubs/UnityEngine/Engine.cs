// Stands in for Unity's player loop, time, input and application.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<(MonoBehaviour script, string methodName, float time)> invokes = new();

        public static void PlayFrames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                SceneManager.LoadPendingScene();
                Time.frameCount++;
                SendToEnabledScripts("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                {
                    body.MoveAndSendCollisions();
                }
                SendToEnabledScripts("Update");
                CallDueInvokes();
            }
        }

        static void SendToEnabledScripts(string methodName)
        {
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>().Where(script => script.enabled))
            {
                if (!script.started)
                {
                    script.started = true;
                    script.SendMessage("Start");
                }
                script.SendMessage(methodName);
            }
        }

        static void CallDueInvokes()
        {
            foreach (var invoke in invokes.Where(invoke => invoke.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                invoke.script.SendMessage(invoke.methodName);
            }
        }
    }

    public static class Time
    {
        internal static int frameCount;
        /// <summary>
        /// Always 0.02 here, unlike Unity, where deltaTime in Update follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        public static string heldKeys = "";

        /// <summary>
        /// Matches by substring of the held string, so "wd" holds both w and d; Unity checks one
        /// named key.
        /// </summary>
        public static bool GetKey(string name) => heldKeys.Contains(name);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
