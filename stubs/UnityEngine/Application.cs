// Stands in for Unity's Application, Screen, Input, Debug, PlayerPrefs, Resources, TextAsset and JsonUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage { ChineseSimplified, ChineseTraditional, English, Japanese, Russian }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum KeyCode { None, Escape }

    public static class Application
    {
        // 包名, Unity 从 Player Settings 读取
        public const string identifier = "com.ztssxs10.picturepuzzle";
        static NetworkReachability? reachability;

        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.TwoLetterISOLanguageName == "zh")
                {
                    return culture.Name.Contains("Hant") || culture.Parent.Name.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }
                if (culture.TwoLetterISOLanguageName == "ja") return SystemLanguage.Japanese;
                if (culture.TwoLetterISOLanguageName == "ru") return SystemLanguage.Russian;
                return SystemLanguage.English;
            }
        }

        // 由本机是否有网决定; 测试可以设定
        public static NetworkReachability internetReachability
        {
            // Unity's internetReachability is read-only; here a value set by a test wins, and
            // otherwise the host's network state gives LAN or NotReachable.
            get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            set => reachability = value;
        }

        // 这里没有应用商店, 只写进日志
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            // Unity closes the player; this only logs and sets Engine.quit, which stops the frame
            // loops.
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored.
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>
        /// 代替 Unity 的渲染: 每个激活的物体一行, 写出它显示的东西
        /// </summary>
        public static string Render()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject root in Engine.objects.Where(go => go.transform.parent == null)) Render(root.transform, root.name, screen);
            return screen.ToString();
        }

        static void Render(Transform transform, string path, StringBuilder screen)
        {
            if (!transform.gameObject.activeSelf) return;
            screen.Append(path);
            if (transform.eulerAngles.z != 0) screen.Append(" rotation=" + transform.eulerAngles);
            foreach (Component component in transform.gameObject.Components())
            {
                if (component is UI.Text text) screen.Append($" \"{text.text}\"");
                if (component is CanvasGroup group) screen.Append(" alpha=" + group.alpha);
                if (component is UI.CanvasScaler scaler) screen.Append(" scaleFactor=" + scaler.scaleFactor);
                if (component is AudioSource audio && audio.isPlaying) screen.Append(" playing");
            }
            screen.AppendLine();
            foreach (Transform child in transform.children) Render(child, path + "/" + child.name, screen);
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == Engine.key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[{Engine.time:0.00}s] {message}");
    }

    /// <summary>
    /// 存在程序旁的文件里, 下次运行还在
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static readonly Dictionary<string, string> prefs = File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out string value) ? value : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out int value) ? value : defaultValue;

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            // Unity writes prefs to disk on PlayerPrefs.Save or on quit; this rewrites the whole
            // file on every set.
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void DeleteAll()
        {
            prefs.Clear();
            File.Delete(path);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        // Assets/Resources 下去掉扩展名后同名的文件
        public static T Load<T>(string path) where T : Object
        {
            // Unlike Unity, only the file name is matched, anywhere under Resources, and only a
            // TextAsset can come back.
            string file = Directory.GetFiles(Path.Combine(Application.dataPath, "Resources"), "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path);
            return file == null ? null : new TextAsset(File.ReadAllText(file)) as T;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
