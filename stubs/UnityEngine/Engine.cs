// Stand-in for Unity's player loop: the one class the host uses to register scenes by build index,
// load them and step frames. It also keeps the scene's objects, coroutines and Invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public abstract class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal float resumeAt;
        internal int frameYielded;
        internal bool done;
    }

    public static class Engine
    {
        /// <summary>
        /// One frame of the loop; Time.deltaTime is this times Time.timeScale.
        /// </summary>
        public const float FrameLength = 1f / 60f;

        /// <summary>
        /// Where the host prints what a player would see or hear.
        /// </summary>
        public static TextWriter Out = Console.Out;

        private static readonly List<GameObject> sceneObjects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static int activeScene = -1;
        private static int pendingScene = -1;
        private static int frameCount;
        private static float fixedTime;

        public static bool Loading { get; private set; }
        public static int ActiveScene { get { return activeScene; } }
        public static int FrameCount { get { return frameCount; } }

        public static void Print(string line) { Out.WriteLine(line); }

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        /// <summary>
        /// A new start of the player: no scene, time and frames from zero, Unity's default steps.
        /// </summary>
        public static void Reset()
        {
            EndScene();
            Physics.Forget();
            Social.Forget();
            activeScene = -1;
            pendingScene = -1;
            frameCount = 0;
            fixedTime = 0f;
            Time.time = 0f;
            Time.realtime = 0f;
            Time.levelLoadTime = 0f;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Input.touches.Clear();
            Input.acceleration = Vector3.zero;
        }

        /// <summary>
        /// As in Unity, the load happens at the end of the current frame; before the first frame it
        /// happens at once.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            if (!scenes.ContainsKey(buildIndex))
            {
                Print("error: Scene with build index " + buildIndex + " couldn't be loaded");
                return;
            }
            pendingScene = buildIndex;
            if (activeScene < 0)
            {
                LoadPendingScene();
            }
        }

        /// <summary>
        /// Takes an object out of the scene so that it serves as a prefab: it gets no messages and
        /// no Find sees it, and Instantiate copies it into the scene.
        /// </summary>
        public static void Prefab(GameObject go)
        {
            go.isPrefab = true;
            sceneObjects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.owner);
            }
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.destroyed && !go.isPrefab)
                {
                    yield return go;
                }
            }
        }

        internal static void AddToScene(GameObject go) { sceneObjects.Add(go); }

        /// <summary>
        /// Every object of the scene gets OnDisable and OnDestroy; its coroutines and Invokes end.
        /// </summary>
        private static void EndScene()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (ReferenceEquals(go.transform.parent, null) && !go.destroyed)
                {
                    DestroyObject(go);
                }
            }
            sceneObjects.Clear();
            coroutines.Clear();
            invokes.Clear();
        }

        private static void LoadPendingScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            EndScene();
            activeScene = index;
            Time.levelLoadTime = Time.time;
            Print("scene: " + index + " loaded");
            Loading = true;
            try
            {
                scenes[index]();
            }
            finally
            {
                Loading = false;
            }
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (ReferenceEquals(go.transform.parent, null) && go.activeInHierarchy && !go.isPrefab)
                {
                    Activate(go);
                }
            }
        }

        /// <summary>
        /// Runs Awake (once) and OnEnable on an object that has just become active, and on its
        /// active children.
        /// </summary>
        internal static void Activate(GameObject go)
        {
            if (Loading || go.isPrefab)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null || !go.activeInHierarchy)
                {
                    continue;
                }
                if (!script.awoken)
                {
                    script.awoken = true;
                    script.SendMessageByName("Awake");
                }
                if (script.isEnabled && go.activeInHierarchy)
                {
                    script.SendMessageByName("OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.owner.isActive && go.activeInHierarchy)
                {
                    Activate(child.owner);
                }
            }
        }

        /// <summary>
        /// Runs OnDisable on an object that has just become inactive and on its children, and stops
        /// their coroutines and Invokes.
        /// </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                // As in Unity, a sound stops with its object.
                AudioSource sound = c as AudioSource;
                if (sound != null && sound.isPlaying)
                {
                    sound.Stop();
                }
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null)
                {
                    continue;
                }
                StopCoroutines(script, null);
                CancelInvokes(script);
                if (script.awoken && script.isEnabled)
                {
                    script.SendMessageByName("OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.owner.isActive)
                {
                    Deactivate(child.owner);
                }
            }
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            DestroyTree(go);
            if (!ReferenceEquals(go.transform.parentTransform, null))
            {
                go.transform.parentTransform.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script != null && script.awoken)
                {
                    script.SendMessageByName("OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.owner);
            }
        }

        internal static void DestroyComponent(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null)
            {
                StopCoroutines(script, null);
                CancelInvokes(script);
                if (script.awoken && script.isEnabled && component.gameObject.activeInHierarchy)
                {
                    script.SendMessageByName("OnDisable");
                }
                if (script.awoken)
                {
                    script.SendMessageByName("OnDestroy");
                }
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        // ---------------------------------------------------------------- Instantiate

        /// <summary>
        /// Copies the whole object tree with its components' serialized fields. References that
        /// point inside the tree are pointed at the copies, as Unity does for prefabs.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject;
            if (source == null)
            {
                source = ((Component)original).gameObject;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            if (copy.activeInHierarchy)
            {
                Activate(copy);
            }
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new Type[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.isActive = source.isActive;
            copy.transform.parentTransform = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Add(copy.transform);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.owner = copy;
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    ((Behaviour)cc).isEnabled = b.isEnabled;
                }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.owner, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public readonly field passes this test and is copied. Unity serializes no
                    // readonly field, so there the copy keeps the value its constructor set.
                    bool serialized = engineType || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                    if (serialized)
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Object unityObject = value as Object;
            if (unityObject != null)
            {
                Object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), null, map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, null, map));
                }
                return copy;
            }
            Type valueType = value.GetType();
            if (!valueType.IsPrimitive && !valueType.IsEnum && valueType != typeof(string) && valueType.IsSerializable && valueType.Assembly != typeof(Engine).Assembly && valueType.Assembly != typeof(object).Assembly)
            {
                object copy = Activator.CreateInstance(valueType, true);
                CopyFields(value, copy, valueType, map);
                return copy;
            }
            // A value of a class not marked Serializable falls through to here, so the original
            // and the copy share the same object. Unity does not serialize such a field, so in
            // Unity the copy keeps what its own field initializer gives.
            return value;
        }

        // ---------------------------------------------------------------- Coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routine = routine;
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Print("error: " + c.owner.GetType().Name + " coroutine: " + e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            c.waitingOn = c.routine.Current;
            c.frameYielded = frameCount;
            WaitForSeconds wait = c.waitingOn as WaitForSeconds;
            if (wait != null)
            {
                c.resumeAt = Time.time + wait.seconds;
            }
            IEnumerator nested = c.waitingOn as IEnumerator;
            if (nested != null)
            {
                c.waitingOn = StartCoroutine(c.owner, nested);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (ReferenceEquals(c.owner, owner) && (routine == null || ReferenceEquals(c.routine, routine)))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
            }
        }

        /// <summary>
        /// Resumes each coroutine whose wait is over; kind tells which part of the frame this is.
        /// </summary>
        private static void ResumeCoroutines(Type kind)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed)
                {
                    continue;
                }
                object wait = c.waitingOn;
                bool resume;
                if (kind == typeof(object) && c.frameYielded >= frameCount)
                {
                    resume = false;
                }
                else if (kind == typeof(WaitForFixedUpdate) || kind == typeof(WaitForEndOfFrame))
                {
                    resume = wait != null && wait.GetType() == kind;
                }
                else if (wait == null || !(wait is YieldInstruction))
                {
                    resume = c.frameYielded < frameCount;
                }
                else if (wait is WaitForSeconds)
                {
                    resume = Time.time >= c.resumeAt;
                }
                else if (wait is WaitUntil)
                {
                    resume = ((WaitUntil)wait).predicate();
                }
                else if (wait is Coroutine)
                {
                    resume = ((Coroutine)wait).done;
                }
                else
                {
                    resume = false;
                }
                if (resume)
                {
                    Step(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time)
        {
            invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(owner, new KeyValuePair<string, float>(methodName, Time.time + time)));
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.Key, owner));
        }

        private static void RunInvokes()
        {
            foreach (KeyValuePair<MonoBehaviour, KeyValuePair<string, float>> invoke in invokes.ToArray())
            {
                if (Time.time >= invoke.Value.Value && invokes.Remove(invoke) && !invoke.Key.destroyed)
                {
                    invoke.Key.SendMessageByName(invoke.Value.Key);
                }
            }
        }

        // ---------------------------------------------------------------- The frame

        private static List<MonoBehaviour> ActiveScripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    MonoBehaviour script = c as MonoBehaviour;
                    if (script != null && script.isEnabled && script.awoken)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        private static void Send(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.destroyed && script.isEnabled && script.gameObject.activeInHierarchy && script.started && script.HasMessage(message))
                {
                    script.SendMessageByName(message);
                }
            }
        }

        /// <summary>
        /// One frame: fixed steps with physics, Start, Update, coroutines, Invokes, LateUpdate, the
        /// end of the frame, and a scene load if one was asked for.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.realtime += FrameLength;
            Time.frameDelta = FrameLength * Time.timeScale;
            Time.time += Time.frameDelta;

            while (Time.fixedDeltaTime > 0f && fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                // Send skips scripts that have not started, and Start runs only after this loop. A
                // script therefore gets no FixedUpdate during the fixed steps of its first frame,
                // whereas Unity calls Start before a script's first FixedUpdate.
                Send(ActiveScripts(), "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                ResumeCoroutines(typeof(WaitForFixedUpdate));
                Time.inFixedStep = false;
            }
            if (Time.timeScale == 0f)
            {
                fixedTime = Time.time;
            }

            List<MonoBehaviour> scripts = ActiveScripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && !script.destroyed && script.isEnabled && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    script.SendMessageByName("Start");
                }
            }
            Send(scripts, "Update");
            ResumeCoroutines(typeof(object));
            RunInvokes();
            Send(scripts, "LateUpdate");
            ResumeCoroutines(typeof(WaitForEndOfFrame));
            AudioSource.Advance();

            if (pendingScene >= 0)
            {
                LoadPendingScene();
            }
        }
    }
}
