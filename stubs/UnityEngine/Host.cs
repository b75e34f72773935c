// Stand-in for the Unity engine's player loop: what the host program calls to build a scene,
// run frames with the input of that frame, and click UI elements.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<GameObject> Destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> Coroutines =
            new List<(MonoBehaviour, IEnumerator, int)>();
        internal static int FrameCount;

        /// <summary>
        /// Every object of the scene, parents before their children.
        /// </summary>
        public static IEnumerable<GameObject> Objects => Roots.ToList().SelectMany(Tree);

        /// <summary>
        /// Runs one frame: this frame's input, Start and Update of the active scripts, coroutines,
        /// tweens, then the objects destroyed during the frame leave the scene.
        /// </summary>
        public static void Frame(float deltaTime, Vector3 pointer, bool press = false, bool release = false, bool escape = false)
        {
            FrameCount++;
            Time.deltaTime = deltaTime;
            Input.mousePosition = pointer;
            Input.Down = press;
            Input.Up = release;
            Input.EscapeUp = escape;
            var scripts = Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.Started && s.gameObject.activeInHierarchy))
            {
                script.Started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.Started && s.gameObject.activeInHierarchy))
                Call(script, "Update");
            foreach (var coroutine in Coroutines.ToList())
            {
                if (coroutine.frame == FrameCount || !coroutine.owner.gameObject.activeInHierarchy)
                    continue;
                if (!coroutine.routine.MoveNext())
                    Coroutines.Remove(coroutine);
            }
            DG.Tweening.DOTween.Update(deltaTime);
            foreach (var gameObject in Destroyed)
            {
                gameObject.transform.SetParent(null);
                Roots.Remove(gameObject);
                Coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
            Destroyed.Clear();
            Input.Down = Input.Up = Input.EscapeUp = false;
        }

        /// <summary>
        /// A click reaches a button, or flips a toggle, only while it is interactable and active in
        /// the hierarchy. Returns whether it reached one.
        /// </summary>
        public static bool Click(GameObject target)
        {
            if (!target.activeInHierarchy)
                return false;
            var button = target.GetComponent<Button>();
            if (button != null && button.interactable)
            {
                button.onClick.Invoke();
                return true;
            }
            var toggle = target.GetComponent<Toggle>();
            if (toggle == null || !toggle.interactable)
                return false;
            toggle.isOn = !toggle.isOn;
            return true;
        }

        /// <summary>
        /// Empties the scene, its coroutines and tweens.
        /// </summary>
        public static void Clear()
        {
            Roots.Clear();
            Destroyed.Clear();
            Coroutines.Clear();
            DG.Tweening.DOTween.Clear();
        }

        /// <summary>
        /// Runs Awake of every script that has become active in the hierarchy for the first time.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
                return;
            foreach (var script in gameObject.Components.OfType<MonoBehaviour>().Where(s => !s.Awoken).ToList())
            {
                script.Awoken = true;
                Call(script, "Awake");
            }
            foreach (var child in gameObject.transform.Children.ToList())
                Wake(child.gameObject);
        }

        private static IEnumerable<GameObject> Tree(GameObject gameObject) =>
            new[] { gameObject }.Concat(gameObject.transform.Children.ToList().SelectMany(c => Tree(c.gameObject)));

        private static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
