// Stand-in for the Unity player's loop: the host's side, not Unity API. Host.Frame runs one frame as
// the engine does; Host.buildSettings holds the scenes, each with the code that builds its content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Host {
        public static readonly List<(string name, Action build)> buildSettings = new List<(string, Action)>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static int pendingScene = -1;
        private static bool building;

        /// <summary>An empty engine: no objects, scenes, tweens, preferences, input or time.</summary>
        public static void Reset() {
            roots.Clear(); toDestroy.Clear(); buildSettings.Clear();
            pendingScene = -1;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Input.buttonsDown.Clear(); Input.keysDown.Clear(); Input.axesRaw.Clear();
            Screen.width = 1920; Screen.height = 1080; Screen.dpi = 400;
            Application.systemLanguage = SystemLanguage.English;
            EventSystem.current = null;
            SceneManager.Reset();
            DG.Tweening.Tween.active.Clear();
            TouchScript.TouchManager.Instance.Layers.Clear();
        }

        /// <summary>Builds objects as a scene does: every field is set before any Awake runs.</summary>
        public static void Build(Action build) {
            building = true;
            try { build(); } finally { building = false; }
            foreach (var r in roots.ToArray()) AwakenHierarchy(r);
        }

        internal static void Awaken(Component c) {
            if (building || !(c is MonoBehaviour mb) || mb.awoken || !c.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            mb.Call("Awake");
        }

        internal static void AwakenHierarchy(Transform t) {
            foreach (var c in t.GetComponentsInChildren<Component>()) Awaken(c);
        }

        /// <summary>One frame of the given seconds: scene load, Start, physics, Update, coroutines, tweens, LateUpdate.</summary>
        public static void Frame(float seconds) {
            if (pendingScene >= 0) LoadPendingScene();
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            foreach (var mb in Behaviours().Where(b => !b.started)) {
                if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                if (mb.Call("Start") is IEnumerator routine) mb.StartCoroutine(routine);
            }
            Each("FixedUpdate");
            Physics.Step(Time.deltaTime);
            Each("Update");
            foreach (var mb in Behaviours()) {
                foreach (var c in mb.coroutines.ToArray()) {
                    if (mb.coroutines.Contains(c) && !c.Step()) mb.coroutines.Remove(c);
                }
            }
            DG.Tweening.Tween.UpdateAll(Time.deltaTime, Time.unscaledDeltaTime);
            Each("LateUpdate");
            foreach (var go in toDestroy) go.DestroyNow();
            toDestroy.Clear();
            Input.buttonsDown.Clear();
            Input.keysDown.Clear();
        }

        /// <summary>Runs frames until the given seconds have passed.</summary>
        public static void Run(float seconds, float frame = 0.125f) {
            for (float t = 0; t < seconds; t += frame) Frame(frame);
        }

        private static MonoBehaviour[] Behaviours() =>
            roots.ToArray().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).Where(b => b.enabled).ToArray();

        private static void Each(string message) {
            foreach (var mb in Behaviours()) {
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) mb.Call(message);
            }
        }

        private static void LoadPendingScene() {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var r in roots.ToArray()) {
                if (!r.gameObject.kept) r.gameObject.DestroyNow();
            }
            SceneManager.active = new Scene(buildSettings[index].name, index);
            Build(buildSettings[index].build);
            SceneManager.RaiseSceneLoaded();
        }
    }

    public static class Time {
        public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeScale = 1;
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager {
        internal static Scene active = new Scene("", -1);

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCountInBuildSettings => Host.buildSettings.Count;

        public static Scene GetActiveScene() => active;

        /// <summary>Applied at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }

        public static void LoadScene(string sceneName) {
            int index = Host.buildSettings.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' is not in the build settings");
            else LoadScene(index);
        }

        internal static void RaiseSceneLoaded() { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }

        internal static void Reset() { active = new Scene("", -1); sceneLoaded = null; }
    }
}
