// Stand-in for the Unity player loop: the scene, Awake/Start/Update, messages, coroutines,
// Instantiate and Destroy, and the iOS device library behind DllImport("__Internal").
// Clear, Prefab, Load, Roots, Frame, Press and Pause are what the example and tests call instead of a player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<string> screenshots = new List<string>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
        internal static float time;
        internal static int frame;
        static bool loading = true;

        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>A fresh start: the old scene is destroyed, time is 0 and PlayerPrefs are empty.</summary>
        public static void Clear()
        {
            foreach (var g in roots.SelectMany(Tree)) g.destroyed = true;
            roots.Clear(); prefabs.Clear(); coroutines.Clear(); destroyQueue.Clear();
            screenshots.Clear(); keys.Clear(); prefs.Clear();
            time = 0; frame = 0; loading = true;
        }

        /// <summary>Keeps a built tree out of the scene as a prefab; with a path, Resources.Load finds it.</summary>
        public static GameObject Prefab(GameObject root, string path = null)
        {
            roots.Remove(root);
            if (path != null) prefabs[path] = root;
            return root;
        }

        /// <summary>Ends building: the scene is loaded and its active objects awake.</summary>
        public static void Load()
        {
            loading = false;
            foreach (var root in roots.ToList()) Wake(root);
        }

        public static IEnumerable<GameObject> Roots => roots.ToList();

        /// <summary>Holds the key down during the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>The app goes to the background: OnApplicationPause reaches every component.</summary>
        public static void Pause() => Send(Live(), "OnApplicationPause", true, false);

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            var behaviours = Live().SelectMany(g => g.components.OfType<Behaviour>()).ToList();
            foreach (var b in behaviours)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (Runs(b) && b.started) Call(b, "Update");
            Resume(false);
            Resume(true);
            // Screenshots are written as empty files here, unlike Unity, whose screenshots hold
            // image data.
            foreach (var s in screenshots) File.WriteAllBytes(Path.Combine(Application.persistentDataPath, s), new byte[0]);
            screenshots.Clear();
            keys.Clear();
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
        }

        static bool Runs(Behaviour b) => b.enabled && b.alive && b.gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        // The scene's active objects, depth first.
        internal static List<GameObject> Live() => roots.ToList().SelectMany(Tree).Where(g => g.alive && g.activeInHierarchy).ToList();

        internal static void Wake(GameObject g)
        {
            if (loading || !g.activeInHierarchy || !roots.Contains(g.transform.root.gameObject)) return;
            foreach (var b in g.components.OfType<Behaviour>().ToList())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (var c in g.transform.children.ToList()) Wake(c.gameObject);
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                bool engine = pair.Key.GetType().Namespace == "UnityEngine";
                for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Declared))
                        if (engine || f.IsPublic)
                        {
                            var v = f.GetValue(pair.Key);
                            // Only public fields of game scripts are copied, and any reference
                            // that is not a Unity object stays shared between the original and the
                            // clone. Unity's Instantiate also copies private fields marked
                            // SerializeField and gives the clone its own lists, arrays and
                            // serializable objects.
                            f.SetValue(pair.Value, v is Object o && map.TryGetValue(o, out var m) ? m : v);
                        }
                if (pair.Key is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
            }
            copy.name = original.name + "(Clone)";
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name) { active = src.active };
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localScale = src.transform.localScale;
            dst.transform.localEulerAngles = src.transform.localEulerAngles;
            foreach (var c in src.components.Skip(1))
            {
                var d = (Component)Activator.CreateInstance(c.GetType());
                d.gameObject = dst;
                dst.components.Add(d);
                map[c] = d;
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, map).transform.parent = dst.transform;
            return dst;
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var d in Tree(g)) d.destroyed = true;
                g.transform.parent = null;
                roots.Remove(g);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Messages reach every MonoBehaviour of the active targets, enabled or not, private methods too.
        internal static void Send(IEnumerable<GameObject> targets, string method, object value, bool requireReceiver = true)
        {
            bool found = false;
            foreach (var g in targets.ToList())
                if (g.alive && g.activeInHierarchy)
                    foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                        found |= Call(c, method, value);
            if (!found && requireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        internal static MethodInfo Method(Component c, string method, object value)
        {
            int args = value == null ? 0 : 1;
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(Declared).Where(x => x.Name == method)
                    .OrderBy(x => x.GetParameters().Length == args ? 0 : 1).FirstOrDefault();
                if (m != null) return m;
            }
            return null;
        }

        // Calls the method when the component has it; a returned IEnumerator runs as a coroutine.
        internal static bool Call(Component c, string method, object value = null)
        {
            var m = Method(c, method, value);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length > 0)
            {
                var type = ps[0].ParameterType;
                // A string value is converted to the parameter's type, or parsed when the type is
                // an enum, and a null value picks a method without parameters. Unity's SendMessage
                // does no such conversion and reports an error when the argument type does not
                // match.
                object v = !(value is string s) || type == typeof(string) ? value
                    : type.IsEnum ? Enum.Parse(type, s) : Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
                args = new[] { v ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
            }
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        // Runs the routine to its first yield, as StartCoroutine does.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            coroutines.Remove(co);
            try
            {
                if (!co.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            co.frame = frame;
            co.until = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            coroutines.Add(co);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (!co.owner.alive || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                var current = co.routine.Current;
                if ((current is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && co.frame == frame)) continue;
                if (time < co.until || current is WWW www && !www.isDone) continue;
                Step(co);
            }
        }

        /// <summary>What the device does for UnitySendMessage: the named active object gets the message.</summary>
        internal static void UnitySendMessage(string objectName, string method, string message)
        {
            var target = GameObject.Find(objectName);
            if (target == null) Debug.LogError("UnitySendMessage: no object " + objectName);
            else target.SendMessage(method, message);
        }

        // The iOS device (stubs/ios, built by Game.csproj) stands behind DllImport("__Internal").
        delegate void DeviceCall(string name, string arg);
        delegate void DeviceSend(string objectName, string method, string message);
        delegate void SetCallbacks(DeviceCall call, DeviceSend send);
        static readonly DeviceCall deviceCall = (name, arg) => Debug.Log("iOS device: " + name + "(" + arg + ")");
        static readonly DeviceSend deviceSend = UnitySendMessage;
        static IntPtr device;

        static Engine()
        {
            NativeLibrary.SetDllImportResolver(typeof(Engine).Assembly, (name, assembly, path) =>
            {
                if (name != "__Internal") return IntPtr.Zero;
                if (device == IntPtr.Zero)
                {
                    device = NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libiosdevice.so"));
                    Marshal.GetDelegateForFunctionPointer<SetCallbacks>(NativeLibrary.GetExport(device, "setUnityCallbacks"))(deviceCall, deviceSend);
                }
                return device;
            });
        }
    }
}
