// Stand-in for the Unity engine's scene objects and the components the scripts in src/ use.
// Nothing is drawn or played: components keep the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Switching an object sends OnEnable or OnDisable to the started scripts below it whose
        /// state in the hierarchy changes.
        /// </summary>
        public void SetActive(bool value) {
            if (active == value)
                return;
            List<MonoBehaviour> scripts = Engine.Scripts(transform.Subtree().Select(t => t.gameObject)).Where(s => s.awoken).ToList();
            List<bool> before = scripts.Select(s => s.gameObject.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < scripts.Count; i++)
                if (before[i] != scripts[i].gameObject.activeInHierarchy)
                    Engine.Send(scripts[i], value ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Unity sends Awake and OnEnable as soon as a script is added to an active object; in this
        /// stub they wait for the next Engine.Frame.
        /// </summary>
        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity skips inactive objects here unless includeInactive is passed; this stub also
        /// returns components on inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() {
            return transform.Subtree().Select(t => t.gameObject.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() {
            return gameObject.components.OfType<T>().ToArray();
        }
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;
    }

    public class Transform : Component {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent {
            get { return parentTransform; }
            // Unity's parent setter keeps the world position; this stub keeps the local position,
            // so the world position moves with the new parent.
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        /// <summary>
        /// The world position: the parent's position plus the local one.
        /// </summary>
        public Vector3 position {
            // Unity also applies the parents' rotation and scale; this stub only adds up their
            // positions.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        public void Translate(Vector3 translation) {
            localPosition = localPosition + translation;
        }

        internal IEnumerable<Transform> Subtree() {
            return new[] { this }.Concat(children.SelectMany(c => c.Subtree()));
        }
    }

    public class Collider2D : Component {
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SpriteRenderer : Component {
        public Color color = Color.white;
        public Sprite sprite;
    }

    /// <summary>
    /// No animation runs here: the calls are taken and change nothing.
    /// </summary>
    public class Animator : Component {
        public void Rebind() {
        }

        public void SetTrigger(string name) {
        }

        public void SetBool(string name, bool value) {
        }

        public void Play(string stateName) {
        }
    }

    /// <summary>
    /// Keeps whether it plays or is paused; Play, Pause and UnPause print a line when they take
    /// effect.
    /// </summary>
    public class AudioSource : Component {
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            paused = false;
            Console.WriteLine(gameObject.name + " plays");
        }

        public void Pause() {
            if (isPlaying) {
                isPlaying = false;
                paused = true;
                Console.WriteLine(gameObject.name + " paused");
            }
        }

        public void UnPause() {
            if (paused) {
                isPlaying = true;
                paused = false;
                Console.WriteLine(gameObject.name + " plays again");
            }
        }

        /// <summary>
        /// Unity plays the clip here; in this stub nothing happens and nothing is printed.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) {
        }
    }

    public class ParticleSystem : Component {
        MinMaxGradient startColor;

        public MainModule main {
            get { return new MainModule(this); }
        }

        public void Play() {
        }

        /// <summary>
        /// A copy that still writes through to its system.
        /// </summary>
        public struct MainModule {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) {
                this.system = system;
            }

            public MinMaxGradient startColor {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }

        public struct MinMaxGradient {
            public Color colorMin, colorMax;

            public MinMaxGradient(Color min, Color max) {
                colorMin = min;
                colorMax = max;
            }
        }
    }

    public class ParticleSystemRenderer : Component {
        public int sortingOrder;
    }

    public class Camera : Component {
        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main {
            get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    /// <summary>
    /// Blank placeholder art.
    /// </summary>
    public class Sprite : Object {
    }

    /// <summary>
    /// Blank placeholder sound.
    /// </summary>
    public class AudioClip : Object {
    }

    public class HideInInspector : Attribute {
    }
}
