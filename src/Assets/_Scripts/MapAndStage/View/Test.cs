/*
 * When the component starts, copies the data held by GameDataManager into two ScriptableObject
 * assets assigned in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

//自定义数据的表格序列化
public class JsonDataGrounp:ScriptableObject//其中List容器当中放的是可以描述不同数据索引的数据类容
{
    [SerializeField]
    public List<JsonData> jsonDataGrounp;
}

public class StageDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<StageConfigData> stageConfig;
}

public class Test : MonoBehaviour
{
    public JsonDataGrounp jsonData;
    public StageDataGrounp stageConfig;
    private void Start()
    {
        Init();
    }
    public void Init()
    {
        JsonData();
        StageConfig();
    }
    public void JsonData()
    {
        // Assigns the list itself, so later UpdateData calls also appear in the asset.
        jsonData.jsonDataGrounp = GameDataManager.Instance.jsonDataList;
    }
    public void StageConfig()
    {
        // Appends, so each Init call adds another entry.
        stageConfig.stageConfig.Add(GameDataManager.Instance.stageConfig);
    }
}
