// Stand-in for the Unity engine's player loop, not Unity's code: the host (example/, the tests) calls
// Frame() for each frame, or RunFrames() until the answers of what it did have come.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour, string)> invokes = new List<(MonoBehaviour, string)>();
        internal static List<(string, string, string)> messages = new List<(string, string, string)>();
        internal static string pendingScene;
        internal static string activeScene = "";

        // Builds a scene's objects by its name, as the engine loads a saved scene; set by the host.
        public static Action<string> sceneBuilder;

        public static IEnumerable<GameObject> roots => objects.Where(g => g.transform.parent == null).ToList();

        // A scene load first; then Awake and OnEnable for the scripts of active objects that have had none, before
        // any Start; Start once; last, the Invokes and the messages (UnitySendMessage) of earlier frames.
        public static void Frame()
        {
            if (pendingScene != null)
            {
                foreach (var root in roots.Where(g => !g.kept))
                {
                    Destroy(root);
                }
                activeScene = pendingScene;
                pendingScene = null;
                sceneBuilder?.Invoke(activeScene);
            }
            var dueInvokes = invokes;
            var dueMessages = messages;
            invokes = new List<(MonoBehaviour, string)>();
            messages = new List<(string, string, string)>();
            foreach (var script in Scripts(Walk(false)))
            {
                Wake(script);
            }
            foreach (var script in Scripts(Walk(false)).Where(s => s.awoken && !s.started && s))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var (script, method) in dueInvokes.Where(i => i.Item1))
            {
                Call(script, method);
            }
            foreach (var (objectName, method, text) in dueMessages)
            {
                GameObject.Find(objectName)?.SendMessage(method, text);
            }
        }

        public static void RunFrames()
        {
            do
            {
                Frame();
            }
            while (invokes.Count > 0 || messages.Count > 0 || pendingScene != null);
        }

        // An empty scene, as at a new start of the game: every object is gone, with what was waiting.
        public static void Reset()
        {
            objects.ForEach(MarkDestroyed);
            objects.Clear();
            invokes.Clear();
            messages.Clear();
            pendingScene = null;
            activeScene = "";
        }

        internal static void Enable(GameObject g)
        {
            foreach (var script in Scripts(Walk(g, false)))
            {
                Wake(script);
            }
        }

        internal static void Disable(GameObject g)
        {
            foreach (var script in Scripts(Walk(g, false)).Where(s => s.enabledCalled))
            {
                script.enabledCalled = false;
                Call(script, "OnDisable");
            }
        }

        /// <summary>
        /// Takes the object and its children away at once, unlike Unity's Destroy, which waits
        /// until after the current Update loop; here a destroyed object tests false on the very
        /// next line.
        /// </summary>
        internal static void Destroy(GameObject g)
        {
            if (!g)
            {
                return;
            }
            if (g.activeInHierarchy)
            {
                Disable(g);
            }
            foreach (var part in Walk(g, true).ToList())
            {
                MarkDestroyed(part);
                objects.Remove(part);
            }
            g.transform.parent = null;
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }

        static void Wake(MonoBehaviour script)
        {
            if (!script.awoken && script)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            if (!script.enabledCalled && script && script.gameObject.activeInHierarchy)
            {
                script.enabledCalled = true;
                Call(script, "OnEnable");
            }
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> from) => from.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<GameObject> Walk(bool includeInactive) => roots.SelectMany(r => Walk(r, includeInactive));

        internal static IEnumerable<GameObject> Walk(GameObject g, bool includeInactive)
        {
            if (!includeInactive && !g.activeSelf)
            {
                yield break;
            }
            yield return g;
            foreach (var child in g.transform.children.ToList())
            {
                foreach (var part in Walk(child.gameObject, includeInactive))
                {
                    yield return part;
                }
            }
        }

        internal static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
