// Stand-in for Unity: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        // Carried out at the end of the step (or t seconds later).
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj is not null)
            {
                SceneRunner.ScheduleDestroy(obj, t);
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, true, position, rotation);
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !(exists == null);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        // Copies the original's whole hierarchy into the scene; references that lead inside it point at the copies.
        private static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component From, Component To)>();
            GameObject root = CopyTree(source, null, map, pairs);

            object Remap(object value)
            {
                switch (value)
                {
                    case Object o when map.TryGetValue(o, out Object copy):
                        return copy;
                    case Array array:
                        Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++)
                        {
                            newArray.SetValue(Remap(array.GetValue(i)), i);
                        }
                        return newArray;
                    case IList list when value.GetType().IsGenericType:
                        var newList = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                        {
                            newList.Add(Remap(item));
                        }
                        return newList;
                    default:
                        return value;
                }
            }

            foreach ((Component from, Component to) in pairs)
            {
                CopySettings(from, to, Remap);
            }
            root.transform.localScale = source.transform.localScale;
            root.transform.position = placed ? position : source.transform.position;
            root.transform.rotation = placed ? rotation : source.transform.rotation;
            SceneRunner.HierarchyChanged(root);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent is not null)
            {
                copy.transform.Attach(parent);
                copy.transform.localPosition = source.transform.localPosition;
                copy.transform.localRotation = source.transform.localRotation;
                copy.transform.localScale = source.transform.localScale;
            }
            foreach (Component component in source.components)
            {
                if (component is not Transform)
                {
                    Component added = copy.AddComponentNoAwake(component.GetType());
                    map[component] = added;
                    pairs.Add((component, added));
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map, pairs);
            }
            return copy;
        }

        // Engine components copy all their settings; scripts copy their public fields.
        private static void CopySettings(Component from, Component to, Func<object, object> remap)
        {
            if (from is Behaviour behaviour)
            {
                ((Behaviour)to).enabled = behaviour.enabled;
            }
            const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo field in t.GetFields(Declared))
                {
                    // Here any public non-readonly field is copied, whatever its type; Unity also
                    // copies private fields marked SerializeField, skips public fields marked
                    // NonSerialized and leaves out types it cannot serialize, such as a
                    // Dictionary.
                    bool serialized = field.IsPublic && !field.IsInitOnly;
                    if (engine || serialized)
                    {
                        field.SetValue(to, remap(field.GetValue(from)));
                    }
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponentNoAwake(typeof(Transform));
            SceneRunner.Register(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                SceneRunner.HierarchyChanged(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            var added = (T)AddComponentNoAwake(typeof(T));
            if (added is MonoBehaviour script && !SceneRunner.Building && inScene && activeInHierarchy)
            {
                SceneRunner.Awake(script);
            }
            return added;
        }

        internal Component AddComponentNoAwake(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            return component;
        }

        // Only objects of the scene that are active in the hierarchy; null when none.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here and gives null; Unity throws a
            // UnityException when the tag is not defined in its tag manager.
            foreach (GameObject go in SceneRunner.objects)
            {
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, where Unity throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in SceneRunner.objects)
            {
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public T GetComponent<T>() => owner.GetComponent<T>();

        // This object first, then its ancestors.
        public T GetComponentInParent<T>()
        {
            // This walk ignores whether the objects are active; Unity's GetComponentInParent
            // without includeInactive skips components on inactive objects.
            for (Transform t = transform; t is not null; t = t.parentTransform)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found is not null)
                {
                    return found;
                }
            }
            return default;
        }

    }

    // World values are made from the local ones: a parent's move, turn and scale carry its children.
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.ToWorld(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.ToLocal(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Mul(parentTransform.lossyScale, localScale);

        public Vector3 up => rotation * Vector3.up;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Attach(parent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = parent is null ? worldScale : Vector3.Div(worldScale, parent.lossyScale);
            }
            if (parent is not null && !parent.gameObject.inScene && gameObject.inScene)
            {
                SceneRunner.KeepAsPrefab(gameObject);
            }
            SceneRunner.HierarchyChanged(gameObject);
        }

        // Moves this transform to the end of the new parent's children, keeping the local values.
        internal void Attach(Transform parent)
        {
            for (Transform t = parent; t is not null; t = t.parentTransform)
            {
                if (ReferenceEquals(t, this))
                {
                    throw new InvalidOperationException("A transform cannot become a child of itself or of its descendants.");
                }
            }
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        private Vector3 ToWorld(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Mul(localScale, point);
            return parentTransform is null ? inParent : parentTransform.ToWorld(inParent);
        }

        private Vector3 ToLocal(Vector3 point)
        {
            Vector3 inParent = parentTransform is null ? point : parentTransform.ToLocal(point);
            return Vector3.Div(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here, so switching it calls no OnEnable or OnDisable, which Unity does call
        /// on scripts.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // Starts one of this script's IEnumerator methods (any visibility) by name.
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = SceneRunner.FindMethod(GetType(), methodName, true);
            if (method is null)
            {
                Console.Error.WriteLine($"Coroutine '{methodName}' couldn't be started: {GetType().Name} has no such method.");
                return null;
            }
            return StartCoroutine((IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine) => SceneRunner.StartCoroutine(this, routine);

        // Calls the named method (any visibility) after the given seconds.
        public void Invoke(string methodName, float time) => SceneRunner.Invoke(this, methodName, time);
    }

    public sealed class Coroutine
    {
        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
