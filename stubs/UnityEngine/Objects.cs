// Stands in for the Unity engine: objects, components and the transform hierarchy, as the scripts use them.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object is only flagged here and does not compare equal to null, unlike Unity,
    /// whose == treats destroyed objects as null.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        /// <summary>
        /// The original is cast to GameObject, so passing a component throws InvalidCastException
        /// here, unlike Unity, which copies the component's object.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)((GameObject)(Object)original).Copy(position);

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly bool inScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        /// <summary>An active scene object by name, or by a path of names such as "Player/tag_ground".</summary>
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return Engine.objects.Find(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i)
            => t != null && t.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));

        public static GameObject FindGameObjectWithTag(string tag)
            => Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);

        internal GameObject Copy(Vector3 position)
        {
            // Only this object is copied, not its children, unlike Unity, which copies the whole
            // hierarchy. Also, fields of the cloned components that point at the original's
            // components are not redirected to the copy, unlike in Unity.
            var copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.position = position;
            var building = Engine.building;
            Engine.building = true;
            foreach (var component in components)
            {
                var clone = component.Clone();
                if (clone is MonoBehaviour behaviour) behaviour.awake = behaviour.started = false;
                copy.Attach((Component)clone);
            }
            Engine.building = building;
            Engine.Wake();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
    }

    /// <summary>Keeps its position relative to its parent; rotation and scale are not modelled.</summary>
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return local;
                var p = parentTransform.position;
                return new Vector3(p.x + local.x, p.y + local.y, p.z + local.z);
            }
            set
            {
                var p = parentTransform == null ? new Vector3() : parentTransform.position;
                local = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
            }
        }

        public Quaternion rotation => Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }
    }
}
