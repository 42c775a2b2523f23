// Stand-in for Unity: the host-facing frame loop (not a Unity type). It loads a scene from the host's builder,
// keeps prefabs out of it, and runs fixed steps: scripts, movement, overlaps, timers, visibility, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives a whole scene from static state: Load empties the object list and timers, runs the
    /// host's builder with Building set, then calls Awake on the scripts of active scene objects.
    /// Each Step runs pending destroys, Start and FixedUpdate, moves bodies, sends overlap-enter
    /// messages, fires due Invokes and coroutines, runs Update and LateUpdate, sends visibility
    /// messages, and finally clears due destroys and any reload requested through RequestLoad.
    /// Destroys and reloads are only queued when asked for and take effect at these step
    /// boundaries, and Clock advances by one FixedDeltaTime per step for every timer.
    /// </summary>
    public static class SceneRunner
    {
        private const double Epsilon = 1e-5;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool Building;
        internal static double Clock;

        private static readonly List<Timer> invokes = new List<Timer>();
        private static readonly List<Timer> coroutines = new List<Timer>();
        private static readonly List<(Object Target, double Due)> destroys = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly HashSet<SpriteRenderer> seen = new HashSet<SpriteRenderer>();
        private static Action builder;
        private static bool loadPending;
        private static long stepCount;

        public static float FixedDeltaTime { get; set; } = 0.02f;

        // The live scene objects in creation order.
        public static IEnumerable<GameObject> Objects => objects.Where(go => !go.destroyed).ToArray();

        // Empties the scene, runs the builder, then Awake on every script of every active object.
        public static void Load(Action buildScene)
        {
            builder = buildScene;
            foreach (GameObject go in objects)
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            seen.Clear();
            loadPending = false;
            Building = true;
            try
            {
                buildScene?.Invoke();
            }
            finally
            {
                Building = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour script in Scripts(go))
                {
                    if (go.inScene && go.activeInHierarchy)
                    {
                        Awake(script);
                    }
                }
            }
        }

        // Takes root and its descendants out of the scene; Instantiate(root) makes scene copies.
        public static void KeepAsPrefab(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                go.inScene = false;
            }
            objects.RemoveAll(go => !go.inScene);
        }

        public static void Run(float seconds)
        {
            int steps = (int)Math.Round(seconds / FixedDeltaTime);
            for (int i = 0; i < steps; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            // Destroys that the host's input (a button) asked for between steps end with that frame.
            DestroysDue();
            stepCount++;
            Clock += FixedDeltaTime;
            float dt = FixedDeltaTime;

            // 1. Start (once, before anything else of the script), then FixedUpdate.
            ScriptPass(null);
            // Unity runs FixedUpdate on a fixed clock and Update once per rendered frame, so their
            // counts per second differ there; this loop calls exactly one FixedUpdate and one
            // Update per fixed step.
            ScriptPass("FixedUpdate");

            // 2. Bodies move by their velocity, then linear damping.
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is Rigidbody2D body && go.activeInHierarchy)
                    {
                        // Unlike Unity, this stub ignores gravityScale, applies no gravity and
                        // resolves no collisions, so bodies only drift by their velocity and pass
                        // through one another.
                        go.transform.position += (Vector3)(body.velocity * dt);
                        body.velocity *= 1f / (1f + dt * body.drag);
                    }
                }
            }

            // 3. Overlaps that start this step.
            Contacts();

            // 4. Due Invokes, then due coroutines.
            RunTimers();

            // 5, 6.
            ScriptPass("Update");
            ScriptPass("LateUpdate");

            // 7. Camera visibility.
            Visibility();

            // 8. Pending Destroys, then a pending LoadLevel.
            DestroysDue();
            if (loadPending)
            {
                Load(builder);
            }
        }

        private static void DestroysDue()
        {
            foreach ((Object target, double due) in destroys.ToArray())
            {
                if (Clock >= due - Epsilon)
                {
                    destroys.Remove((target, due));
                    DestroyNow(target);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            seen.RemoveWhere(renderer => renderer.destroyed);
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void RequestLoad() => loadPending = true;

        internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((target, Clock + delay));

        internal static void Awake(MonoBehaviour script)
        {
            if (!script.awoken && !script.destroyed)
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
        }

        // After an object is activated, deactivated, reparented or cloned: Awake on scripts that became
        // active for the first time; coroutines stop on objects that are no longer active.
        internal static void HierarchyChanged(GameObject root)
        {
            if (root.destroyed)
            {
                return;
            }
            if (!root.activeInHierarchy)
            {
                HashSet<GameObject> inactive = Tree(root).ToHashSet();
                StopCoroutines(script => inactive.Contains(script.gameObject));
                return;
            }
            if (Building || !root.inScene)
            {
                return;
            }
            foreach (GameObject go in Tree(root))
            {
                foreach (MonoBehaviour script in Scripts(go))
                {
                    if (go.activeInHierarchy)
                    {
                        Awake(script);
                    }
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine is null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine($"Coroutine couldn't be started because {owner.name} is inactive.");
                return null;
            }
            var timer = new Timer { Owner = owner, Routine = routine };
            coroutines.Add(timer);
            Advance(timer);
            return new Coroutine();
        }

        internal static void StopCoroutines(Func<MonoBehaviour, bool> which)
        {
            foreach (Timer timer in coroutines)
            {
                if (which(timer.Owner))
                {
                    timer.Stopped = true;
                }
            }
            coroutines.RemoveAll(timer => timer.Stopped);
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
        {
            MethodInfo method = FindMethod(owner.GetType(), methodName, true);
            if (method is null)
            {
                Console.Error.WriteLine($"Trying to Invoke method {owner.GetType().Name}.{methodName}, which does not exist.");
                return;
            }
            invokes.Add(new Timer { Owner = owner, Method = method, Due = Clock + delay, AfterStep = stepCount });
        }

        // A method of the script's own classes by name, any visibility: without parameters, or (for messages)
        // with at most one.
        internal static MethodInfo FindMethod(Type type, string name, bool noParameters)
        {
            if (!methods.TryGetValue((type, name, noParameters), out MethodInfo found))
            {
                const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; found is null && t is not null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(Declared).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= (noParameters ? 0 : 1));
                }
                methods[(type, name, noParameters)] = found;
            }
            return found;
        }

        private static void Call(MonoBehaviour script, string name, object argument)
        {
            MethodInfo method = FindMethod(script.GetType(), name, argument is null);
            if (method is not null)
            {
                Call(script, method, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
        }

        // As in Unity, an exception in a script is logged and the loop goes on.
        private static void Call(MonoBehaviour script, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Log(script, method.Name, e);
            }
        }

        private static void Log(MonoBehaviour script, string method, Exception e)
        {
            Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} (in {script.GetType().Name}.{method})");
        }

        // Messages reach every script on the object, disabled ones too.
        private static void Send(GameObject go, string message, object argument)
        {
            for (int i = 0; i < go.components.Count; i++)
            {
                if (go.components[i] is MonoBehaviour script && !script.destroyed)
                {
                    Call(script, message, argument);
                }
            }
        }

        // Update-like calls reach enabled scripts of active objects, after their Start.
        private static void ScriptPass(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                for (int i = 0; i < go.components.Count; i++)
                {
                    if (go.components[i] is not MonoBehaviour script || !Runs(script))
                    {
                        continue;
                    }
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start", null);
                    }
                    if (name is not null && Runs(script))
                    {
                        Call(script, name, null);
                    }
                }
            }
        }

        private static bool Runs(MonoBehaviour script)
        {
            GameObject go = script.gameObject;
            return !script.destroyed && script.awoken && script.enabled && go.inScene && go.activeInHierarchy;
        }

        /// <summary>
        /// Unity also sends Stay and Exit messages for collisions and triggers, but this stub sends
        /// only OnCollisionEnter2D and OnTriggerEnter2D, once when a pair starts to overlap.
        /// </summary>
        private static void Contacts()
        {
            var colliders = new List<Collider2D>();
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is Collider2D collider && collider.enabled && go.activeInHierarchy)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            Rigidbody2D[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
            Collider2D.Shape[] shapes = colliders.Select(c => c.GetShape()).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D A, Collider2D B)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (ReferenceEquals(bodies[i], bodies[j]) || !shapes[i].Overlaps(shapes[j]))
                    {
                        continue;
                    }
                    var pair = (colliders[i], colliders[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        entered.Add(pair);
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }

        private static void RunTimers()
        {
            foreach (Timer timer in invokes.OrderBy(t => t.Due).ToArray())
            {
                if (timer.Owner == null)
                {
                    invokes.Remove(timer);
                }
                else if (stepCount > timer.AfterStep && Clock >= timer.Due - Epsilon)
                {
                    invokes.Remove(timer);
                    Call(timer.Owner, timer.Method, null);
                }
            }
            foreach (Timer timer in coroutines.ToArray())
            {
                if (timer.Stopped)
                {
                    continue;
                }
                if (timer.Owner == null || !timer.Owner.gameObject.activeInHierarchy)
                {
                    timer.Stopped = true;
                    coroutines.Remove(timer);
                }
                else if (stepCount > timer.AfterStep && Clock >= timer.Due - Epsilon)
                {
                    Advance(timer);
                }
            }
        }

        // Runs the coroutine to its next yield: WaitForSeconds waits that long, anything else one step.
        private static void Advance(Timer timer)
        {
            bool more;
            try
            {
                more = timer.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Log(timer.Owner, timer.Routine.GetType().Name, e);
                more = false;
            }
            if (!more)
            {
                timer.Stopped = true;
                coroutines.Remove(timer);
                return;
            }
            timer.AfterStep = stepCount;
            timer.Due = Clock + (timer.Routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        private static void Visibility()
        {
            Camera camera = Camera.main;
            Vector3 eye = camera is null ? Vector3.zero : camera.transform.position;
            float halfHeight = camera is null ? 0f : camera.orthographicSize;
            float halfWidth = halfHeight * (camera is null ? 0f : camera.aspect);
            var changes = new List<(GameObject Target, string Message)>();
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is not SpriteRenderer renderer)
                    {
                        continue;
                    }
                    bool visible = false;
                    if (camera is not null && go.activeInHierarchy)
                    {
                        Vector3 at = go.transform.position;
                        Vector3 size = go.transform.lossyScale;
                        // Unity decides visibility from the renderer's bounds as seen by any
                        // camera, while this stub treats the sprite as a box the size of the
                        // transform's lossy scale and checks it only against the main camera's
                        // orthographic view.
                        visible = Math.Abs(at.x - eye.x) <= halfWidth + Math.Abs(size.x) / 2f
                            && Math.Abs(at.y - eye.y) <= halfHeight + Math.Abs(size.y) / 2f;
                    }
                    if (visible && seen.Add(renderer))
                    {
                        changes.Add((go, "OnBecameVisible"));
                    }
                    else if (!visible && seen.Remove(renderer))
                    {
                        changes.Add((go, "OnBecameInvisible"));
                    }
                }
            }
            foreach ((GameObject go, string message) in changes)
            {
                Send(go, message, null);
            }
        }

        private static void DestroyNow(Object target)
        {
            if (target.destroyed || target is Transform)
            {
                return;
            }
            if (target is GameObject go)
            {
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                MarkDestroyed(go);
            }
            else if (target is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        private static void MarkDestroyed(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                go.destroyed = true;
                go.inScene = false;
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                }
            }
        }

        // The object and its descendants, depth first, parents before children.
        private static List<GameObject> Tree(GameObject root, List<GameObject> tree = null)
        {
            tree ??= new List<GameObject>();
            tree.Add(root);
            foreach (Transform child in root.transform.children)
            {
                Tree(child.gameObject, tree);
            }
            return tree;
        }

        private static MonoBehaviour[] Scripts(GameObject go) => go.components.OfType<MonoBehaviour>().ToArray();

        private sealed class Timer
        {
            public MonoBehaviour Owner;
            public MethodInfo Method;
            public IEnumerator Routine;
            public double Due;
            public long AfterStep;
            public bool Stopped;
        }
    }
}
