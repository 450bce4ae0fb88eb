/*
 * Lazily created singleton that parses JSON strings with JsonUtility. Each UpdateData call appends
 * one parsed JsonData to a growing list. UpdateStageNum replaces the single stage configuration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameDataManager
{
    private static GameDataManager m_instance;
    public static GameDataManager Instance
    {
        get 
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }
    }

    [SerializeField]
    public List<JsonData> jsonDataList = new List<JsonData>();
    JsonData jsonData = new JsonData();
    /// <summary>
    /// 读取Json文件
    /// </summary>
    /// <param name="json"></param>
    public int UpdateData(string json)
    {
        // Returns 0 and changes nothing for null or empty input, and 1 after a parse. Passing the
        // same text twice adds two entries.
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        else
        {
            jsonData = JsonUtility.FromJson<JsonData>(json);
            jsonDataList.Add(jsonData);
            return 1;
        }
    }

    [SerializeField]
    public StageConfigData stageConfig;
    /// <summary>
    /// 读取配置Json文件
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public int UpdateStageNum(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        else
        {
            // Overwrites the previous configuration.
            stageConfig = JsonUtility.FromJson<StageConfigData>(json);
            return 1;
        }
    }
}
