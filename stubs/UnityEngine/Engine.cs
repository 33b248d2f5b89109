// Stand-in for the Unity engine (not Unity's code): the player loop that the host runs a frame at a
// time. Scripts get their messages by name, public or private: OnEnable when their object becomes
// active, Start once before the first Update, then each frame FixedUpdate, the physics, OnTriggerStay,
// Update and the coroutines; none while their object or a parent is inactive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<(Collider trigger, Collider other)> contacts = new List<(Collider trigger, Collider other)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour owner, IEnumerator routine)>();

        public static void Frame()
        {
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in scripts)
            {
                if (Live(b) && started.Add(b)) Send(b, "Start");
            }
            foreach (MonoBehaviour b in scripts)
            {
                // FixedUpdate runs once per frame here; Unity runs it on its fixed timestep, zero
                // or more times a frame.
                if (Live(b)) Send(b, "FixedUpdate");
            }
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
            {
                // Only velocity moves a body here, with no gravity and no collisions, both of
                // which Unity's physics applies.
                r.transform.position += r.velocity * Time.deltaTime;
            }
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>().Where(a => a.destination != null))
            {
                Vector3 way = agent.destination.Value - agent.transform.position;
                float step = agent.speed * Time.deltaTime;
                agent.transform.position = way.magnitude <= step ? agent.destination.Value : agent.transform.position + way * (step / way.magnitude);
            }
            foreach (var (trigger, other) in contacts.ToList()) Touch(trigger, other, "OnTriggerStay");
            foreach (MonoBehaviour b in scripts)
            {
                if (Live(b)) Send(b, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                // The value a coroutine yields is ignored, so a WaitForSeconds resumes it the next
                // frame rather than after that time; a routine whose object is inactive stays
                // paused here, while Unity stops it on deactivation.
                if (c.owner.destroyed || Live(c.owner) && !Step(c.owner, c.routine)) coroutines.Remove(c);
            }
            Input.down.Clear();
            if (SceneManager.pending >= 0) Load();
        }

        /// <summary>
        /// The host starts a trigger contact: OnTriggerEnter at once, then OnTriggerStay each frame.
        /// </summary>
        public static void Enter(Collider trigger, Collider other)
        {
            if (contacts.Contains((trigger, other))) return;
            contacts.Add((trigger, other));
            Touch(trigger, other, "OnTriggerEnter");
        }

        public static void Exit(Collider trigger, Collider other)
        {
            if (contacts.Remove((trigger, other))) Touch(trigger, other, "OnTriggerExit");
        }

        /// <summary>
        /// Empties the engine, for a host that starts again in the same process.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            kept.Clear();
            started.Clear();
            contacts.Clear();
            coroutines.Clear();
            Input.down.Clear();
            Input.axes.Clear();
            AudioSource.played.Clear();
            SceneManager.buildSettings.Clear();
            SceneManager.active = SceneManager.pending = -1;
            SceneManager.pendingOperation = null;
            Time.timeScale = 1;
            Application.isQuitting = false;
        }

        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        internal static void Enable(GameObject o)
        {
            o.transform.SendMessage("OnEnable");
            foreach (Transform child in o.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Enable(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(owner, routine)) coroutines.Add((owner, routine));
        }

        private static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        private static bool Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + " in a coroutine of " + owner.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        private static void Touch(Collider trigger, Collider other, string message)
        {
            if (trigger.destroyed || other.destroyed)
            {
                contacts.Remove((trigger, other));
                return;
            }
            if (!trigger.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            trigger.SendMessage(message, other);
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep, then builds the new scene.
        /// </summary>
        private static void Load()
        {
            foreach (GameObject o in GameObject.all.ToList())
            {
                if (o.transform.parent == null && !kept.Contains(o)) o.Remove();
            }
            contacts.Clear();
            SceneManager.active = SceneManager.pending;
            SceneManager.pending = -1;
            int before = GameObject.all.Count;
            SceneManager.buildSettings[SceneManager.active].build();
            foreach (GameObject o in GameObject.all.Skip(before).ToList())
            {
                if (o.transform.parent == null && o.activeSelf) Enable(o);
            }
            if (SceneManager.pendingOperation != null) SceneManager.pendingOperation.progress = 1;
        }
    }
}
