// Stand-in for the Unity engine (not Unity's code): objects, components, scripts and transforms,
// with only the members that the game's scripts call, plus what a host needs to build scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>
        /// Destroys at once: an object with its children, or one component; scripts get OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Destruction happens at once here; Unity destroys at the end of the frame, so there a
            // destroyed object is still usable until then.
            if (obj is GameObject go)
            {
                go.Remove();
            }
            else if (obj is Component c && c.gameObject.components.Remove(c))
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) Engine.Send(b, "OnDestroy");
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        /// <summary>
        /// Copies the object and its children, with every field of their components, at the root.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Engine.Enable(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);

        /// <summary>
        /// Every component of type T, on active objects only unless includeInactive is set.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component =>
            GameObject.all.Where(o => includeInactive || o.activeInHierarchy)
                .SelectMany(o => o.components.Prepend(o.transform)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        private bool active = true;

        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here when a script is added; Unity calls them at once on
            // an active object.
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Looks on this object first, then depth first through its children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too; Unity's GetComponentInChildren skips inactive
            // objects by default.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Turning an object off sends no OnDisable here, unlike Unity.
            active = value;
            if (!was && activeInHierarchy) Engine.Enable(this);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
            {
                // The clone is shallow, so a field pointing to an object inside the copied
                // hierarchy still points to the original; Unity's Instantiate points such fields
                // at the copies.
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
            foreach (Component c in components.ToList()) Destroy(c);
            destroyed = true;
            transform.parent?.children.Remove(transform);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        /// <summary>
        /// Calls the method of that name, public or private, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Looks among the direct children only, active or not.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        /// <summary>
        /// Turns the forward axis towards the point; a point at this position leaves the rotation as it is.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude < 1e-6f) return;
            float flat = System.MathF.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler(-System.MathF.Atan2(d.y, flat) * Quaternion.degrees, System.MathF.Atan2(d.x, d.z) * Quaternion.degrees, 0);
        }
    }
}
