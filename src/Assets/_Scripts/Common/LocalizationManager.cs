/*
 * Loads key=value text for the chosen language into a dictionary and answers lookups by key. The
 * language comes from the saved "Language" preference, or from the device language when that
 * preference is empty. Init must run before GetValue. Read can later merge a file from
 * StreamingAssets into the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Networking;

/// <summary>
/// 多语言
/// </summary>
public class LocalizationManager
{
    private static LocalizationManager _instance;
    private readonly Dictionary<string, string> dic = new Dictionary<string, string>();

    public const string chinese = "Chinese";
    public const string english = "English";
    /// <summary>
    /// These two names carry the .txt extension while the Chinese and English names do not. Init
    /// strips the extension; Read uses the name as it is.
    /// </summary>
    private const string japanese = "Japanese.txt";
    private const string russian = "Russian.txt";

    public string language;

    /// <summary>
    /// 外部调用接口
    /// </summary>
    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 通过手机系统获取语言
    /// </summary>
    /// <returns></returns>
    public static string GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return russian;
        }
        else
        {
            return english;
        }
    }
    /// <summary>
    /// 加载语言
    /// </summary>
    public void Init()
    {
        dic.Clear();
        // PlayerPrefs.GetString returns an empty string for a missing key, which falls back to the
        // device language.
        language = string.IsNullOrEmpty(PlayerPrefs.GetString("Language")) ? GetLanguage() : PlayerPrefs.GetString("Language");

        // The name without its extension must match a TextAsset in a Resources folder; for
        // example, "Japanese.txt" loads "Japanese".
        string[] line = Resources.Load<TextAsset>(System.IO.Path.GetFileNameWithoutExtension(language)).text.Split('\n');

        foreach (string item in line)
        {
            if (item != null)
            {
                string[] keyValue = item.Split('=');
                // The key is the text before the first '=', and the value is the text between the
                // first and second '='. So "a=b=c" stores a→b, lines without '=' are skipped, and
                // the first of any duplicate keys wins.
                if (keyValue.Length > 1 && !dic.ContainsKey(keyValue[0]))
                {
                    dic.Add(keyValue[0], keyValue[1]);
                }
            }
        }
    }
    
    public string GetValue(string key)
    {
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        else
        {
            string value = null;
            dic.TryGetValue(key, out value);
            return value;
        }
    }

    public IEnumerator Read()
    {
        // Uses the language string as the file name, so this must run after Init has set it.
        UnityWebRequest request = UnityWebRequest.Get(Application.streamingAssetsPath + "/" + language);
        yield return request.SendWebRequest();
        //读取字符串数组
        string[] line = request.downloadHandler.text.Split('\n');
        foreach (var item in line)
        {
            if (item != null)
            {
                string[] keyValue = item.Split('=');
                if (keyValue[0]!= null && keyValue.Length > 1)
                {
                    // Keys that are already loaded keep their values, because the dictionary is
                    // not cleared first.
                    if (!dic.ContainsKey(keyValue[0]))
                    {
                        dic.Add(keyValue[0], keyValue[1]);
                    }
                }
            }
        }
    }
}
