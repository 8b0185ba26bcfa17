// Stand-in for the Unity engine's components (not Unity): Component, Behaviour, MonoBehaviour,
// Collider, Collider2D, Animator, AudioClip and AudioSource, with only the members the game calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Called on a fresh copy made by Instantiate, to drop what the copy must not share.</summary>
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Cloned() => started = false;

        /// <summary>Runs the routine to its first yield at once; the engine's loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Collider : Behaviour { }

    public class Collider2D : Behaviour { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Plays nothing: records the clip for the host to see.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Played.Add(clip);
    }
}
