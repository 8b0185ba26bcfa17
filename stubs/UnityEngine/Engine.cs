// Stand-in for the Unity engine's player loop (not Unity): Time, Input, Application, coroutines,
// and Engine, the scene and frame loop that a host drives in place of the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Builds no scene: records the name.</summary>
        public static void LoadLevel(string name) => loadedLevelName = name;

        /// <summary>Quits nothing: records that it was asked.</summary>
        public static void Quit() => Engine.QuitAsked = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        double resumeAt;
        int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>A coroutine ends with its object.</summary>
        internal bool Ended => owner.gameObject.destroyed;

        internal bool Due => !Ended && Engine.scaledTime >= resumeAt && Engine.frame >= resumeFrame;

        /// <summary>Runs to the next yield and waits as it asks: seconds of scaled time, or the next frame.</summary>
        internal void Step()
        {
            Engine.running.Remove(this);
            if (!routine.MoveNext())
                return;
            if (routine.Current is WaitForSeconds wait)
                resumeAt = Engine.scaledTime + wait.seconds;
            resumeFrame = Engine.frame + 1;
            Engine.running.Add(this);
        }
    }

    /// <summary>The scene and the frame loop, driven by the host.</summary>
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal static double scaledTime;
        internal static int frame;

        /// <summary>The live objects of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>The clips AudioSource.PlayClipAtPoint was asked to play.</summary>
        public static readonly List<AudioClip> Played = new List<AudioClip>();

        public static bool QuitAsked { get; internal set; }

        internal static void Add(GameObject gameObject) => objects.Add(gameObject);

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab for Instantiate.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
                Prefab(child.gameObject);
            return gameObject;
        }

        internal static void DestroyAfter(GameObject gameObject, float t) => destroys.Add((gameObject, scaledTime + t));

        /// <summary>Makes Input.GetKeyDown true for that key in the next frame only.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>
        /// One frame: Start on behaviours not yet started, Update on enabled ones of active objects,
        /// then the coroutines that are due, then the destroys that are due.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;

            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList())
                if (!behaviour.gameObject.destroyed)
                {
                    behaviour.started = true;
                    GameObject.Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started).ToList())
                if (!behaviour.gameObject.destroyed)
                    GameObject.Call(behaviour, "Update");
            foreach (Coroutine coroutine in running.ToList())
                if (coroutine.Due)
                    coroutine.Step();

            foreach (var destroy in destroys.Where(d => d.due <= scaledTime).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            running.RemoveAll(c => c.Ended);
            keysDown.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        static void Remove(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            gameObject.transform.parent = null;
            foreach (Transform child in gameObject.transform.children.ToArray())
                Remove(child.gameObject);
        }

        /// <summary>Empties the scene and the records, and sets timeScale back to 1.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            running.Clear();
            pressed.Clear();
            keysDown.Clear();
            Played.Clear();
            Application.loadedLevelName = null;
            QuitAsked = false;
            Time.timeScale = 1;
            Time.deltaTime = 0;
        }
    }
}
