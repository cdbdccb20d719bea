// Stand-in for the Unity engine's services (not the engine): console log, app, saved prefs, GUI
// text, waits, web requests and loading from src/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static string version
        {
            get { return "1.0"; }
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    /// <summary>There is no renderer: what is drawn this frame is kept for the host to print.</summary>
    public static class GUI
    {
        public static List<string> drawn = new List<string>();

        public static string TextField(Rect position, string text)
        {
            drawn.Add(text);
            return text;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>An HTTP GET through the http_proxy setting when there is one.</summary>
    public class WWW
    {
        Task<string> request;
        public string text;
        public string error;

        public WWW(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy)
            {
                handler.Proxy = new WebProxy(proxy);
            }
            request = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) }.GetStringAsync(url);
        }

        // The frame loop waits for the answer before the yielding coroutine goes on.
        internal void Wait()
        {
            try
            {
                text = request.GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    /// <summary>
    /// Loads src/Resources/path.txt or .json as a TextAsset, or path.prefab (one component type name
    /// a line) as an asset GameObject outside the scene.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".txt", ".json" })
            {
                if (File.Exists(file + ext))
                {
                    return new TextAsset { name = path, text = File.ReadAllText(file + ext) };
                }
            }
            if (!File.Exists(file + ".prefab"))
            {
                return null;
            }
            GameObject prefab = new GameObject(Path.GetFileName(path), false);
            foreach (string line in File.ReadAllLines(file + ".prefab").Where(l => l.Trim().Length > 0))
            {
                prefab.AddComponent(typeof(Object).Assembly.GetTypes().First(t => t.Name == line.Trim() && typeof(Component).IsAssignableFrom(t)));
            }
            return prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}

namespace UnityEngine.UI
{
}

namespace AOT
{
    public class MonoPInvokeCallbackAttribute : System.Attribute
    {
        public MonoPInvokeCallbackAttribute(System.Type type)
        {
        }
    }
}
