// Stand-in for the Unity engine (not part of the game): the player's side (Host) and the world it runs: life cycle, coroutines, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<string> errors = new List<string>();
        internal static bool quitRequested;

        public static IReadOnlyList<Drawn> Drawn => GUI.lastDrawn;
        public static IEnumerable<GameObject> Objects => World.objects.Where(o => !o.destroyed).ToList();
        // The exceptions thrown from the game's callbacks and coroutines since Start, as logged.
        public static IReadOnlyList<string> Errors => errors.ToList();
        public static bool QuitRequested => quitRequested;

        public static void Start(params string[] args)
        {
            var commandLine = Environment.GetCommandLineArgs();
            foreach (var a in args ?? Array.Empty<string>())
                if (Array.IndexOf(commandLine, a) < 0)
                    throw new ArgumentException("Host.Start: \"" + a + "\" is not on the process's command line. The game reads its flags from " +
                        "Environment.GetCommandLineArgs(), so the flags must be given on the process's command line.", nameof(args));
            World.Reset();
            Primitives.Reset();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Screen.Reset();
            Application.Reset();
            RenderSettings.Reset();
            QualitySettings.Reset();
            AudioListener.volume = 1;
            RenderTexture.active = null;
            Resources.Reset();
            errors.Clear();
            quitRequested = false;
            PlayerPrefs.Load();
            // Each parameterless method marked RuntimeInitializeOnLoadMethod runs on every Start,
            // before the first frame, in ordinal order of assembly file, type name and method
            // name; the attribute's load type is ignored, whereas Unity takes the moment from it,
            // runs such methods once when the game loads and sets no order among them.
            foreach (var m in InitMethods())
            {
                try { m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null); }
                catch (Exception e) { World.LogException(e); }
            }
        }

        /// <summary>
        /// No frame runs by itself: Unity's player loop keeps advancing, while here Update and the
        /// other callbacks run only when Frame or another Host input method calls World.Frame.
        /// </summary>
        public static void Frame(int n = 1)
        {
            for (int i = 0; i < n; i++) World.Frame();
        }

        public static void Press(KeyCode key)
        {
            if (!Input.held.Contains(key)) Input.down.Add(key);
            Input.held.Add(key);
            World.Frame();
            Input.held.Remove(key);
        }

        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        public static void Click(float x, float y)
        {
            Input.clicks.Add(new Vector2(x, y));
            World.Frame();
        }

        public static bool Click(string text)
        {
            foreach (var d in GUI.lastDrawn)
                if (d.Kind == "button" && d.Enabled && d.Text == text)
                {
                    Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
                    return true;
                }
            return false;
        }

        // The mouse wheel moved by the given notches for one frame; up, away from the user, is positive.
        public static void Scroll(float notches)
        {
            Input.scroll = new Vector2(0, notches);
            World.Frame();
        }

        // The right mouse button held for the given frames while the pointer moves dx pixels in all. The
        // "Mouse X" axis is each frame's movement times 0.1, the sensitivity Unity's Input Manager gives it.
        public static void RightDrag(float dx, int frames)
        {
            frames = Math.Max(1, frames);
            Input.rightHeld = true;
            try
            {
                for (int i = 0; i < frames; i++)
                {
                    Input.axes["Mouse X"] = dx / frames * 0.1f;
                    World.Frame();
                }
            }
            finally { Input.rightHeld = false; }
        }

        public static void Touch(float x, float y, int frames = 1)
        {
            frames = Math.Max(1, frames);
            for (int i = 0; i <= frames; i++)
            {
                var phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended;
                TouchFrame(phase, x, y);
            }
        }

        public static void Drag(float x1, float y1, float x2, float y2, int frames)
        {
            frames = Math.Max(1, frames);
            for (int i = 0; i < frames; i++)
            {
                float t = frames == 1 ? 0 : (float)i / (frames - 1);
                TouchFrame(i == 0 ? TouchPhase.Began : TouchPhase.Moved, x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
            }
            TouchFrame(TouchPhase.Ended, x2, y2);
        }

        static void TouchFrame(TouchPhase phase, float x, float y)
        {
            Input.currentTouches = new[] { new Touch { fingerId = 0, phase = phase, position = new Vector2(x, Screen.height - y) } };
            try { World.Frame(); }
            finally { Input.currentTouches = Array.Empty<Touch>(); }
        }

        public static void Pause(bool paused) => World.Broadcast("OnApplicationPause", paused);
        public static void Focus(bool focused) => World.Broadcast("OnApplicationFocus", focused);

        public static void Quit()
        {
            // Quitting destroys nothing here, so no OnDisable or OnDestroy is sent, unlike Unity,
            // which tears down the scene's objects after OnApplicationQuit.
            World.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
            quitRequested = true;
        }

        // Assemblies next to the program that reference this stand-in: the game and whatever drives it.
        static List<string> gameAssemblyPaths;
        static IEnumerable<MethodInfo> InitMethods()
        {
            if (gameAssemblyPaths == null)
            {
                gameAssemblyPaths = new List<string>();
                foreach (var path in Directory.GetFiles(AppContext.BaseDirectory, "*.dll").OrderBy(p => p, StringComparer.Ordinal))
                    if (ReferencesStandIn(path)) gameAssemblyPaths.Add(path);
            }
            var methods = new List<MethodInfo>();
            foreach (var path in gameAssemblyPaths)
            {
                Assembly asm = LoadAssembly(path);
                if (asm == null) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types.OrderBy(t => t.FullName, StringComparer.Ordinal))
                    foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).OrderBy(m => m.Name, StringComparer.Ordinal))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && m.GetParameters().Length == 0 && !m.ContainsGenericParameters)
                            methods.Add(m);
            }
            return methods;
        }

        static bool ReferencesStandIn(string path)
        {
            try
            {
                using var stream = File.OpenRead(path);
                using var pe = new PEReader(stream);
                if (!pe.HasMetadata) return false;
                var md = pe.GetMetadataReader();
                if (!md.IsAssembly) return false;
                foreach (var h in md.AssemblyReferences)
                    if (md.GetString(md.GetAssemblyReference(h).Name) == "UnityEngine") return true;
            }
            catch (Exception) { }
            return false;
        }

        static Assembly LoadAssembly(string path)
        {
            AssemblyName name;
            try { name = AssemblyName.GetAssemblyName(path); } catch (Exception) { return null; }
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                if (a.GetName().Name == name.Name) return a;
            try { return Assembly.Load(name); }
            catch (Exception)
            {
                try { return Assembly.LoadFrom(path); } catch (Exception) { return null; }
            }
        }
    }

    // One element the GUI drew on the last frame (Host.Drawn): kind "label", "button" or "slider", rect in screen pixels from the top-left.
    public sealed class Drawn
    {
        public string Kind;
        public string Text;
        public Rect Rect;
        public bool Enabled;
        static string N(float f) => f.ToString("0.#", CultureInfo.InvariantCulture);
        public override string ToString() =>
            Kind + " \"" + (Text ?? "").Replace("\n", "\\n") + "\" (" + N(Rect.x) + "," + N(Rect.y) + " " + N(Rect.width) + "x" + N(Rect.height) + ")" + (Enabled ? "" : " disabled");
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, float time)> timed = new List<(Object, float)>();
        static bool dirty;
        internal static int frame;

        internal static void Reset()
        {
            foreach (var o in objects)
            {
                foreach (var c in o.components) c.destroyed = true;
                o.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); pendingStart.Clear(); coroutines.Clear(); destroyQueue.Clear(); timed.Clear();
            dirty = false;
            frame = 0;
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Added(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            pendingStart.Add(mb);
            Refresh(mb);
        }

        // ---- callbacks, found by name anywhere in the class chain ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && !m.ContainsGenericParameters && Fits(name, m.GetParameters()));
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        // OnApplicationPause/Focus take the bool; every other message takes nothing.
        static bool Fits(string name, ParameterInfo[] ps) =>
            name == "OnApplicationPause" || name == "OnApplicationFocus" ? ps.Length == 1 && ps[0].ParameterType == typeof(bool) : ps.Length == 0;

        internal static bool Has(MonoBehaviour b, string name) => Find(b.GetType(), name) != null;

        internal static void Call(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { hasArg ? arg : false };
                var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (name == "Start" && result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (Exception e) { LogException(e); }
        }

        // Logged as Unity logs an exception: type, message, then the game's own stack frames.
        internal static void LogException(Exception e)
        {
            var frames = (e.StackTrace ?? "").Split('\n').Select(l => l.TrimEnd('\r'))
                .Where(l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_") && !l.Contains(" UnityEngine.World."));
            string text = e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", frames);
            Debug.LogError(text);
            Host.errors.Add(text);
        }

        internal static void Broadcast(string name, object arg)
        {
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && b.go.activeInHierarchy) Call(b, name, arg, arg != null);
        }

        // Awake when the object is first active; OnEnable/OnDisable as "active and enabled" changes.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.go == null || mb.go.destroyed) return;
            bool active = mb.go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.destroyed) return;
                active = mb.go.activeInHierarchy;
            }
            bool want = active && mb.enabled;
            if (want && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
            else if (!want && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
            if (!mb.go.activeInHierarchy) StopCoroutines(mb);
        }

        internal static void RefreshSubtree(GameObject go)
        {
            foreach (var mb in Subtree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Refresh(mb);
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject>();
            void Walk(GameObject g) { list.Add(g); foreach (var c in g.transform.children.ToArray()) Walk(c.go); }
            Walk(go);
            return list;
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.started && b.enabled && b.go.activeInHierarchy;

        // ---- one frame ----
        internal static void Frame()
        {
            frame++;
            Time.Advance(frame);

            var batch = pendingStart.ToArray();
            pendingStart.Clear();
            foreach (var b in batch)
            {
                if (b.destroyed || b.started) continue;
                if (b.awoken && b.enabled && b.go.activeInHierarchy) { b.started = true; Call(b, "Start"); }
                else pendingStart.Add(b);
            }

            // Only Update, coroutines and LateUpdate run before the GUI pass: FixedUpdate is never
            // called, and OnGUI below runs once per frame, whereas Unity calls it for each layout,
            // repaint and input event.
            RunAll("Update");
            ResumeCoroutines(false);
            RunAll("LateUpdate");

            GUI.BeginFrame();
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                if (!Live(b) || !Has(b, "OnGUI")) continue;
                GUI.BeginCall();
                Call(b, "OnGUI");
            }
            GUI.EndFrame();

            ResumeCoroutines(true);
            ProcessDestroy();
            Input.EndFrame();
            coroutines.RemoveAll(c => c.done);
            if (dirty)
            {
                objects.RemoveAll(o => o.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                pendingStart.RemoveAll(b => b.destroyed);
                dirty = false;
            }
        }

        static void RunAll(string name)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                if (Live(b)) Call(b, name);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; return; }
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); c.done = true; return; }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                c.yieldFrame = frame;
                switch (top.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case Coroutine other when !other.done: c.wait = Coroutine.Wait.Coroutine; c.waitFor = other; return;
                    case Coroutine _: continue;
                    case WaitForSeconds w: c.wait = Coroutine.Wait.Seconds; c.until = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: c.wait = Coroutine.Wait.EndOfFrame; return;
                    default: c.wait = Coroutine.Wait.NextFrame; return;
                }
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            int n = coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                var c = coroutines[i];
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                bool go;
                switch (c.wait)
                {
                    case Coroutine.Wait.NextFrame: go = !endOfFrame && c.yieldFrame < frame; break;
                    case Coroutine.Wait.Seconds: go = !endOfFrame && c.yieldFrame < frame && Time.time >= c.until - 1e-5f; break;
                    case Coroutine.Wait.EndOfFrame: go = endOfFrame; break;
                    default: go = c.waitFor.done; break;
                }
                if (go) Step(c);
            }
        }

        // ---- destruction ----
        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0) timed.Add((obj, Time.time + t));
            else destroyQueue.Add(obj);
        }

        static void ProcessDestroy()
        {
            for (int i = timed.Count - 1; i >= 0; i--)
                if (timed[i].time <= Time.time + 1e-5f) { destroyQueue.Add(timed[i].obj); timed.RemoveAt(i); }
            for (int round = 0; destroyQueue.Count > 0 && round < 1000; round++)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            switch (obj)
            {
                case GameObject go: DestroyGameObject(go); break;
                // Destroying a Transform is skipped without a word; Unity refuses it and logs an
                // error.
                case Transform _: break;
                case Component c: DestroyComponent(c); break;
                default: if (!Primitives.IsBuiltIn(obj)) obj.destroyed = true; break;
            }
        }

        static void DestroyGameObject(GameObject root)
        {
            var all = Subtree(root);
            var mbs = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in mbs) if (mb.onEnabled && !mb.destroyed) { mb.onEnabled = false; Call(mb, "OnDisable"); }
            foreach (var mb in mbs) if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
            var t = root.transform;
            t.parentT?.children.Remove(t);
            t.parentT = null;
            foreach (var g in all)
            {
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
            }
            foreach (var mb in mbs) StopCoroutines(mb);
            dirty = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.go == null || c.go.destroyed) { c.destroyed = true; return; }
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb);
            }
            c.go.components.Remove(c);
            c.destroyed = true;
            dirty = true;
        }

        // ---- Instantiate ----
        static readonly HashSet<string> bookkeeping = new HashSet<string> { "instanceId", "destroyed", "keptOnLoad", "_name", "go", "awoken", "onEnabled", "started" };

        internal static GameObject CloneHierarchy(GameObject original, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject Copy(GameObject src, Transform newParent, string name)
            {
                var dst = new GameObject(name) { activeSelf = src.activeSelf };
                map[src] = dst;
                map[src.transform] = dst.transform;
                var t = dst.transform;
                if (newParent != null) { t.parentT = newParent; newParent.children.Add(t); }
                t.localPosition = src.transform.localPosition;
                t.localRotation = src.transform.localRotation;
                t.localScale = src.transform.localScale;
                foreach (var c in src.components)
                {
                    if (c is Transform) continue;
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.go = dst;
                    dst.components.Add(copy);
                    map[c] = copy;
                    pairs.Add((c, copy));
                }
                foreach (var child in src.transform.children) Copy(child.go, t, child.go.name);
                return dst;
            }
            var clone = Copy(original, null, original.name + "(Clone)");
            foreach (var (from, to) in pairs)
                for (var type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly && type.Assembly == typeof(Object).Assembly) continue;
                        if (type.Assembly == typeof(Object).Assembly && bookkeeping.Contains(f.Name)) continue;
                        var v = f.GetValue(from);
                        if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                        f.SetValue(to, v);
                    }
            var ct = clone.transform;
            if (parent != null)
            {
                if (worldPositionStays)
                {
                    Vector3 wp = original.transform.position, ws = original.transform.lossyScale;
                    Quaternion wr = original.transform.rotation;
                    ct.parentT = parent; parent.children.Add(ct);
                    ct.position = wp; ct.rotation = wr;
                    var ps = parent.lossyScale;
                    ct.localScale = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z);
                }
                else { ct.parentT = parent; parent.children.Add(ct); }
            }
            else if (original.transform.parentT != null)
            {
                ct.position = original.transform.position;
                ct.rotation = original.transform.rotation;
                ct.localScale = original.transform.lossyScale;
            }
            foreach (var (_, to) in pairs)
                if (to is MonoBehaviour mb) { behaviours.Add(mb); pendingStart.Add(mb); }
            foreach (var (_, to) in pairs)
                if (to is MonoBehaviour mb) Refresh(mb);
            return clone;
        }
    }
}
