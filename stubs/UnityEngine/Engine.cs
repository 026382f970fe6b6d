// Stand-in for the Unity engine's player loop: it keeps the objects of the loaded scene and, each
// frame, sends the scripts their messages by name and reports trigger contacts between boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Replaces the scene: the running scripts get OnDisable and every object is dropped.
        /// </summary>
        public static void Clear() {
            foreach (MonoBehaviour script in Scripts(objects))
                if (script.awoken && script.gameObject.activeInHierarchy)
                    Send(script, "OnDisable");
            objects.Clear();
            contacts.Clear();
        }

        /// <summary>
        /// One frame: pending Awake and OnEnable, then pending Start, then Update, then contacts.
        /// </summary>
        public static void Frame() {
            List<MonoBehaviour> scripts = Scripts(objects).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy)) {
                script.awoken = true;
                Send(script, "Awake");
                Send(script, "OnEnable");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.awoken && !s.started && s.gameObject.activeInHierarchy)) {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
                Send(script, "Update");
            Contacts();
            Input.keysDown.Clear();
        }

        /// <summary>
        /// Holds a key down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key) {
            Input.keysDown.Add(key);
        }

        internal static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> owners) {
            return owners.SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        internal static void Send(MonoBehaviour script, string message, params object[] args) {
            if (!methods.TryGetValue((script.GetType(), message), out MethodInfo method)) {
                method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(script.GetType(), message)] = method;
            }
            try {
                method?.Invoke(script, args);
            } catch (TargetInvocationException e) {
                // As in the engine, a script's exception is logged and the frame goes on.
                Console.Error.WriteLine(script.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        static void Contacts() {
            List<BoxCollider2D> boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            contacts.RemoveWhere(c => !c.Item1.gameObject.activeInHierarchy || !c.Item2.gameObject.activeInHierarchy);
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool touching = Overlap(a, b);
                    if (touching == contacts.Contains((a, b)) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                        continue;
                    if (touching)
                        contacts.Add((a, b));
                    else
                        contacts.Remove((a, b));
                    string message = touching ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>())
                        Send(script, message, b);
                    foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>())
                        Send(script, message, a);
                }
            }
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b) {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }
    }
}
