// Stands in for the Unity engine (the host, not rebuilt here): Time, PlayerPrefs, Debug,
// QualitySettings, Application and the frame loop that the engine runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class QualitySettings
    {
        static int level = 1;

        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public enum SystemLanguage { Belarusian, English, Russian, Ukrainian, Unknown }

    public static class Application
    {
        /// <summary>From the machine's culture; the host may set it.</summary>
        public static SystemLanguage systemLanguage = FromCulture(CultureInfo.CurrentUICulture);

        /// <summary>What the scripts asked for: nothing is quit or opened.</summary>
        public static bool quitAsked;
        public static readonly List<string> urlsAsked = new List<string>();

        static SystemLanguage FromCulture(CultureInfo culture)
        {
            switch (culture.TwoLetterISOLanguageName)
            {
                case "ru": return SystemLanguage.Russian;
                case "uk": return SystemLanguage.Ukrainian;
                case "be": return SystemLanguage.Belarusian;
                case "en": return SystemLanguage.English;
                default: return SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            quitAsked = true;
            Console.WriteLine("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            urlsAsked.Add(url);
            Console.WriteLine("Application.OpenURL " + url);
        }
    }

    /// <summary>The host's part: the live objects of the loaded scene and the frame loop.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Takes an object out of the scene, as an asset to instantiate from.</summary>
        public static GameObject ToPrefab(GameObject prefab)
        {
            live.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                ToPrefab(child.gameObject);
            }
            return prefab;
        }

        /// <summary>
        /// Runs one frame: Awake and Start once for each enabled component of an active object that
        /// has not started, then Update, then FixedUpdate, skipping disabled components and inactive
        /// objects. The frame's deltaTime is its time times timeScale.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (string step in new[] { "Awake", "Start", "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour behaviour in Running(step))
                {
                    Call(behaviour, step);
                }
            }
        }

        static List<MonoBehaviour> Running(string step)
        {
            return live.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
                .Where(b => step == "Awake" ? !b.awoken : b.enabled && (step == "Start" ? !b.started : b.started)).ToList();
        }

        static void Call(MonoBehaviour behaviour, string step)
        {
            if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (step == "Awake")
            {
                behaviour.awoken = true;
            }
            if (step == "Start")
            {
                behaviour.started = true;
            }
            var key = (behaviour.GetType(), step);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = behaviour.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            if (method != null)
            {
                Invoke(method, behaviour, null);
            }
        }

        /// <summary>Calls a script's method and lets its own exception through.</summary>
        internal static void Invoke(MethodInfo method, object target, object[] arguments)
        {
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Empties the scene and the engine's state, as a fresh start of the game.</summary>
        public static void Clear()
        {
            live.Clear();
            PlayerPrefs.DeleteAll();
            Time.deltaTime = 0.02f;
            Time.fixedDeltaTime = 0.02f;
            Time.timeScale = 1f;
            QualitySettings.SetQualityLevel(1);
            Application.quitAsked = false;
            Application.urlsAsked.Clear();
            SceneManagement.SceneManager.buildIndex = 0;
            Purchasing.Store.SetPays(false);
        }
    }
}
