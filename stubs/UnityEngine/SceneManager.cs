// Stand-in for the Unity engine's player loop: loads a scene that the host builds in code, sends the
// scripts their messages by reflection, runs frames, coroutines and a plain sphere physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's scene builders by build index; each makes its objects and sets their fields.</summary>
        public static Action[] builders;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool playing;
        internal static int pending = -1;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>Replaces the scene at once with the one built by builders[index], then wakes it.</summary>
        public static void LoadScene(int index)
        {
            playing = false;
            objects.Clear();
            coroutines.Clear();
            contacts.Clear();
            builders[index]();
            playing = true;
            foreach (GameObject g in objects.ToList())
                if (g.activeInHierarchy) Wake(g, true);
        }

        // On load each object is woken once, in order; a script that an earlier one turned on is skipped.
        internal static void Wake(GameObject g, bool load = false)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!g.activeInHierarchy) return;
                if (load && m.awoken) continue;
                if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
                if (m.enabled) Send(m, "OnEnable");
            }
            if (!load)
                foreach (Transform t in g.transform.children.ToList())
                    if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
        }

        static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A message whose parameter count differs from the call is skipped, so a parameterless
            // OnCollisionEnter or OnTriggerEnter is never called here, unlike Unity, which accepts
            // both forms.
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException); }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Send(m, message, arg);
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

        /// <summary>One frame of step seconds: Starts, Updates, coroutines, physics, then a pending scene load.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Scripts().Where(m => !m.started)) { m.started = true; Send(m, "Start"); }
            foreach (MonoBehaviour m in Scripts())
                if (m.gameObject.activeInHierarchy && m.enabled) Send(m, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (c.owner.gameObject.activeInHierarchy && Time.time >= c.until) { coroutines.Remove(c); Step(c); }
            Simulate();
            Input.keys.Clear();
            if (pending >= 0) { int n = pending; pending = -1; LoadScene(n); }
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) return;
            c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            coroutines.Add(c);
        }

        internal static List<SphereCollider> Colliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<SphereCollider>()).ToList();

        // A body on a parent carries its children along, so an object's velocity counts its parents' too.
        static Vector3 Velocity(Transform t) =>
            (t.GetComponent<Rigidbody>()?.velocity ?? Vector3.zero) + (t.parent == null ? Vector3.zero : Velocity(t.parent));

        static void Simulate()
        {
            // Bodies only move by their velocity here, with no gravity, drag or rotation, unlike
            // Unity, where a Rigidbody falls under gravity by default.
            foreach (Rigidbody rb in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                rb.transform.position += rb.velocity * Time.deltaTime;
            List<SphereCollider> cols = Colliders();
            contacts.RemoveWhere(p => !cols.Contains(p.Item1) || !cols.Contains(p.Item2));
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    SphereCollider a = cols[i], b = cols[j];
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    bool touch = Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Touching pairs raise events even if neither object has a Rigidbody and are
                    // never pushed apart, unlike Unity, which needs a Rigidbody for these events
                    // and resolves contacts.
                    if (touch && contacts.Add((a, b)))
                    {
                        if (trigger) { SendAll(a.gameObject, "OnTriggerEnter", b); SendAll(b.gameObject, "OnTriggerEnter", a); continue; }
                        Vector3 rel = Velocity(a.transform) - Velocity(b.transform);
                        SendAll(a.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = rel });
                        SendAll(b.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = -rel });
                    }
                    else if (!touch && contacts.Remove((a, b)) && trigger)
                    {
                        SendAll(a.gameObject, "OnTriggerExit", b);
                        SendAll(b.gameObject, "OnTriggerExit", a);
                    }
                }
        }
    }
}
