/*
 * Saves any object as JSON text to a file path and reads it back with JsonUtility. The folder must
 * already exist, and GetData throws when the file is missing.
 */
using System.IO;
using UnityEngine;

public class GameTool
{
    //存数据
    public static void Save<T>(string path, T data)
    {
        if (!File.Exists(path))
            File.Create(path).Dispose();

        string jsonData = JsonUtility.ToJson(data);
        //格式化
        File.WriteAllText(path, jsonData);
    }

    //取数据
    public static T GetData<T>(string path)
    {
        //反格式化
        return JsonUtility.FromJson<T>(File.ReadAllText(path));
    }
}
