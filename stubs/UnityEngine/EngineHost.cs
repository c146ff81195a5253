// The host's side of the engine stand-in (no script calls it; the start and the tests do): scene loading,
// the frame loop in Unity's order, and input for the coming frames. Also the engine's internal bookkeeping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static bool s_Loading = true;   // objects made before LoadScene wait for it to be woken
        static string s_PendingGUIClick;

        internal sealed class Invocation
        {
            public MonoBehaviour m_Owner;
            public string m_Method;
            public float m_Due;
            public float m_Rate;
        }

        public static List<string> LogLines { get; } = new List<string>();
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static bool QuitRequested { get; set; }
        /// <summary>
        /// Every frame advances unscaled time by exactly this amount, so runs repeat frame for
        /// frame; in Unity a frame's length follows how long it really took.
        /// </summary>
        public static float FrameTime { get; set; } = 1f / 45f;
        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "EngineHost", "persistent");
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // A fresh engine: every object destroyed, time at 0, input cleared, PlayerPrefs re-read.
        public static void Reset()
        {
            // The old scene unloads: its woken behaviours get OnDestroy (where they let go of static events),
            // no other callback; then its objects read as destroyed.
            foreach (MonoBehaviour l_b in s_Behaviours.ToArray())
            {
                // When Unity unloads a scene, enabled behaviours get OnDisable before OnDestroy;
                // here only OnDestroy is sent, and only to behaviours that were woken.
                if (l_b.m_Awoken && !l_b.m_Destroyed)
                {
                    Call(l_b, "OnDestroy");
                }
            }
            foreach (GameObject l_g in s_Objects)
            {
                l_g.m_Destroyed = true;
                l_g.m_Components.ForEach(c => c.m_Destroyed = true);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Loading = true;
            s_PendingGUIClick = null;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = Time.fixedTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.Clear();
            Resources.Clear();
            // The fixed seed makes every run after Reset draw the same random values; Unity seeds
            // its generator differently each time the player starts.
            Random.InitState(0);
            Screen.Reset();
            PlayerPrefs.Load();
            QuitRequested = false;
            OpenedUrls.Clear();
            LogLines.Clear();
        }

        // Registers the roots as the scene, fills their null serialized references, then wakes the
        // active objects (roots in the given order, depth first); Start comes with the first frame.
        public static void LoadScene(params GameObject[] p_roots)
        {
            foreach (GameObject l_root in p_roots)
            {
                foreach (GameObject l_g in l_root.Subtree().ToArray())
                {
                    foreach (Component l_c in l_g.m_Components.ToArray())
                    {
                        Fill(l_c, new List<Component> { l_c });
                    }
                }
            }
            s_Loading = false;
            foreach (GameObject l_g in p_roots.Concat(s_Objects.Where(g => g.transform.parent == null)).ToArray())
            {
                if (l_g.activeInHierarchy)
                {
                    Activate(l_g);
                }
            }
        }

        /// <summary>
        /// Unity leaves an unassigned GameObject or component field null. Here such a field gets
        /// the first instance of its type on the chain of components that led here. Failing that,
        /// it gets the only live component of a type outside the engine assembly. Otherwise it gets
        /// a new child object named after the field, which carries a fresh component that is filled
        /// in turn.
        /// </summary>
        static void Fill(Component p_c, List<Component> p_chain)
        {
            foreach (FieldInfo l_f in Cloner.SerializedFields(p_c.GetType()))
            {
                Type l_t = l_f.FieldType;
                bool l_isGo = l_t == typeof(GameObject);
                if (!l_isGo && (!typeof(Component).IsAssignableFrom(l_t) || l_t.IsAbstract || l_t == typeof(Component) || l_t == typeof(Behaviour) || l_t == typeof(MonoBehaviour))
                    || (Object)l_f.GetValue(p_c) != null)
                {
                    continue;
                }
                Component l_found = l_isGo ? null : p_chain.FirstOrDefault(l_t.IsInstanceOfType);
                if (l_found == null && !l_isGo && l_t.Assembly != typeof(Object).Assembly)
                {
                    Component[] l_all = s_Objects.Where(g => !g.m_Destroyed).SelectMany(g => g.m_Components).Where(l_t.IsInstanceOfType).ToArray();
                    l_found = l_all.Length == 1 ? l_all[0] : null;
                }
                if (l_found != null)
                {
                    l_f.SetValue(p_c, l_found);
                    continue;
                }
                GameObject l_child = new GameObject(l_f.Name);
                l_child.transform.SetParent(p_c.transform, false);
                if (l_isGo)
                {
                    l_f.SetValue(p_c, l_child);
                    continue;
                }
                Component l_new = l_child.AddComponent(l_t);
                l_f.SetValue(p_c, l_new);
                foreach (Component l_part in l_child.m_Components.ToArray())
                {
                    Fill(l_part, new List<Component>(p_chain) { l_part });
                }
            }
        }

        public static void RunSeconds(float p_seconds) => Step(Math.Max(1, (int)Math.Round(p_seconds / FrameTime)));

        public static void Step(int p_frames = 1)
        {
            for (int l_i = 0; l_i < p_frames; l_i++)
            {
                Frame();
            }
        }

        static IEnumerable<MonoBehaviour> Running => s_Behaviours.ToArray().Where(b => b.m_Live && b.m_Started && !b.m_Destroyed);

        static void Frame()
        {
            if (s_Loading)
            {
                LoadScene();
            }
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();

            foreach (MonoBehaviour l_b in s_Behaviours.ToArray())
            {
                if (l_b.m_Live && !l_b.m_Started && !l_b.m_Destroyed)
                {
                    l_b.m_Started = true;
                    if (Call(l_b, "Start") is System.Collections.IEnumerator l_routine)
                    {
                        l_b.StartCoroutine(l_routine);
                    }
                }
            }
            float l_delta = Time.deltaTime;
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour l_b in Running)
                {
                    Call(l_b, "FixedUpdate");
                }
            }
            Time.deltaTime = l_delta;
            foreach (MonoBehaviour l_b in Running)
            {
                Call(l_b, "Update");
            }
            foreach (Invocation l_inv in s_Invokes.ToArray())
            {
                if (l_inv.m_Due > Time.time || !s_Invokes.Contains(l_inv))
                {
                    continue;
                }
                if (l_inv.m_Rate > 0)
                {
                    l_inv.m_Due += l_inv.m_Rate;
                }
                else
                {
                    s_Invokes.Remove(l_inv);
                }
                if (!l_inv.m_Owner.m_Destroyed)
                {
                    Call(l_inv.m_Owner, l_inv.m_Method);
                }
            }
            foreach (Coroutine l_c in s_Coroutines.ToArray())
            {
                if (!l_c.m_Done && l_c.Ready())
                {
                    l_c.Advance();
                }
            }
            foreach (MonoBehaviour l_b in Running)
            {
                Call(l_b, "LateUpdate");
            }
            GUI.s_Click = s_PendingGUIClick;
            s_PendingGUIClick = null;
            // OnGUI runs once per frame here, and a pending click is seen in that single pass;
            // Unity calls OnGUI several times a frame, at least once for layout and once for
            // repaint.
            foreach (MonoBehaviour l_b in Running)
            {
                Call(l_b, "OnGUI");
            }
            GUI.s_Click = null;
            foreach (Coroutine l_c in s_Coroutines.ToArray())
            {
                if (!l_c.m_Done && l_c.m_Wait is WaitForEndOfFrame)
                {
                    l_c.Advance();
                }
            }
            // Queued destructions run last, after OnGUI and the end-of-frame coroutines. Unity
            // carries out a zero-delay Destroy after the current Update loop and before rendering,
            // so here LateUpdate and OnGUI still see the object in the frame it was destroyed.
            foreach (var l_d in s_Destroys.ToArray())
            {
                if (l_d.Value <= Time.time)
                {
                    s_Destroys.Remove(l_d);
                    DestroyNow(l_d.Key);
                }
            }
        }

        // ---- Input for the coming frames ----

        // Down in the next frame, up in the one after.
        public static void PressKey(KeyCode p_key) => Input.s_PendingKeys.Add(p_key);

        // A touch (and the mouse button) from p_from to p_to: began, moved, ended over p_frames + 1 frames.
        public static void Swipe(Vector2 p_from, Vector2 p_to, int p_frames)
        {
            p_frames = Math.Max(1, p_frames);
            for (int l_i = 0; l_i <= p_frames; l_i++)
            {
                TouchPhase l_phase = l_i == 0 ? TouchPhase.Began : l_i == p_frames ? TouchPhase.Ended : TouchPhase.Moved;
                Input.SetTouch(Vector2.Lerp(p_from, p_to, (float)l_i / p_frames), l_phase);
                Frame();
            }
            Input.s_Touch = null;
        }

        // A touch that begins and ends in place (two frames).
        public static void Tap(Vector2 p_position) => Swipe(p_position, p_position, 1);

        // A click on the immediate-mode GUI button labelled p_text, in the next frame's OnGUI pass.
        public static void ClickGUI(string p_text) => s_PendingGUIClick = p_text;

        // ---- Messages ----

        // The most derived declaration of a message method (public or not), as Unity finds it: without
        // parameters, or with one when an argument is passed (a parameterless one also takes the call).
        internal static MethodInfo FindMethod(Type p_type, string p_name, bool p_withArg = false)
        {
            string l_key = p_type.FullName + "|" + p_name + "|" + p_withArg;
            if (!s_Methods.TryGetValue(l_key, out MethodInfo l_m))
            {
                for (Type l_t = p_type; l_m == null && l_t != null && l_t != typeof(MonoBehaviour); l_t = l_t.BaseType)
                {
                    MethodInfo[] l_all = l_t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(m => m.Name == p_name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters).ToArray();
                    l_m = l_all.FirstOrDefault(m => m.GetParameters().Length == (p_withArg ? 1 : 0)) ?? (p_withArg ? l_all.FirstOrDefault() : null);
                }
                s_Methods[l_key] = l_m;
            }
            return l_m;
        }

        // Calls a message if the behaviour has it; an exception is logged, as Unity does, and the loop goes on.
        internal static object Call(MonoBehaviour p_b, string p_name, object p_arg = null)
        {
            MethodInfo l_m = FindMethod(p_b.GetType(), p_name, p_arg != null);
            return l_m == null ? null : Invoke(p_b, l_m, p_arg);
        }

        internal static bool CallMessage(MonoBehaviour p_b, string p_name, object p_arg)
        {
            MethodInfo l_m = FindMethod(p_b.GetType(), p_name, p_arg != null);
            if (l_m != null)
            {
                Invoke(p_b, l_m, p_arg);
            }
            return l_m != null;
        }

        static object Invoke(MonoBehaviour p_b, MethodInfo p_m, object p_arg)
        {
            try
            {
                return p_m.Invoke(p_b, p_m.GetParameters().Length == 0 ? null : new[] { p_arg });
            }
            catch (TargetInvocationException l_e)
            {
                Debug.LogException(l_e.InnerException);
                return null;
            }
        }

        // ---- Life cycle ----

        internal static void Added(Component p_c)
        {
            if (p_c is MonoBehaviour l_b)
            {
                s_Behaviours.Add(l_b);
                if (p_c.gameObject.activeInHierarchy)
                {
                    Wake(l_b);
                }
            }
        }

        static void Wake(MonoBehaviour p_b)
        {
            if (s_Loading || p_b.m_Destroyed || !p_b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!p_b.m_Awoken)
            {
                p_b.m_Awoken = true;
                Call(p_b, "Awake");
            }
            if (p_b.m_Enabled && !p_b.m_Live && !p_b.m_Destroyed && p_b.gameObject.activeInHierarchy)
            {
                p_b.m_Live = true;
                Call(p_b, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour p_b)
        {
            if (p_b.m_Live)
            {
                p_b.m_Live = false;
                Call(p_b, "OnDisable");
            }
        }

        internal static void Activate(GameObject p_g)
        {
            foreach (GameObject l_g in p_g.Subtree())
            {
                foreach (MonoBehaviour l_b in l_g.m_Components.OfType<MonoBehaviour>().ToArray())
                {
                    Wake(l_b);
                }
            }
        }

        internal static void ActiveChanged(GameObject p_g, bool p_was)
        {
            bool l_now = p_g.activeInHierarchy;
            if (l_now && !p_was)
            {
                Activate(p_g);
            }
            else if (!l_now && p_was)
            {
                foreach (GameObject l_g in p_g.Subtree().ToArray())
                {
                    foreach (MonoBehaviour l_b in l_g.m_Components.OfType<MonoBehaviour>().ToArray())
                    {
                        Sleep(l_b);
                        StopAll(l_b);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour p_b)
        {
            if (p_b is MonoBehaviour l_b && l_b.m_Awoken)
            {
                if (l_b.m_Enabled)
                {
                    Wake(l_b);
                }
                else
                {
                    Sleep(l_b);
                }
            }
        }

        static void StopAll(MonoBehaviour p_b)
        {
            foreach (Coroutine l_c in s_Coroutines.Where(c => c.m_Owner == p_b).ToArray())
            {
                l_c.Stop();
            }
        }

        internal static void QueueDestroy(Object p_obj, float p_delay) => s_Destroys.Add(new KeyValuePair<Object, float>(p_obj, Time.time + p_delay));

        internal static void DestroyNow(Object p_obj)
        {
            if (p_obj.m_Destroyed)
            {
                return;
            }
            if (p_obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
                return;
            }
            GameObject[] l_objects = p_obj is GameObject l_go ? l_go.Subtree().ToArray() : new GameObject[0];
            Component[] l_parts = p_obj is Component l_one ? new[] { l_one } : l_objects.SelectMany(g => g.m_Components).ToArray();
            foreach (MonoBehaviour l_b in l_parts.OfType<MonoBehaviour>())
            {
                Sleep(l_b);
            }
            foreach (MonoBehaviour l_b in l_parts.OfType<MonoBehaviour>())
            {
                if (l_b.m_Awoken)
                {
                    Call(l_b, "OnDestroy");
                }
            }
            foreach (Component l_c in l_parts)
            {
                l_c.m_Destroyed = true;
                l_c.gameObject.m_Components.Remove(l_c);
                if (l_c is MonoBehaviour l_b)
                {
                    StopAll(l_b);
                    s_Behaviours.Remove(l_b);
                    s_Invokes.RemoveAll(i => i.m_Owner == l_b);
                }
            }
            foreach (GameObject l_g in l_objects)
            {
                l_g.m_Destroyed = true;
                s_Objects.Remove(l_g);
            }
            if (p_obj is GameObject l_root)
            {
                l_root.transform.m_Parent?.m_Children.Remove(l_root.transform);
            }
            p_obj.m_Destroyed = true;
        }

        // Application.Quit: the start's loop ends; PlayerPrefs are written.
        internal static void Quit()
        {
            QuitRequested = true;
            PlayerPrefs.Save();
        }
    }
}
