/*
 * Serializable data shapes for JsonUtility. A JsonData holds stages, and each stage holds
 * sections. StageConfigData lists one entry per stage, with three path strings and a section
 * count. Field names must match the JSON keys exactly, and keys missing from the JSON leave fields
 * at their defaults.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// JSON文件数据类
/// </summary>
[System.Serializable]
public class JsonData
{
    [SerializeField]
    public List<StageData> stage;
}

[System.Serializable]
public class StageData
{
    public int stageId;
    public string stageName;
    public string illust;
    [SerializeField]
    public List<SectionData> section;
    public bool isStageOpen;
}

[System.Serializable]
public class SectionData
{
    public int sectionId;
    public string sectionName;
    public string question;
    public string answer;
    public string hint;
    public int answer_x;
    public int answer_y;
    public int answer_w;
    public int answer_h;
    public string answer_image;
    public bool isHint;
    public bool isSectionOpen;
    public bool isPrefect;
}

/// <summary>
/// 静态配置JSON数据类
/// </summary>
[System.Serializable]
public class StageConfigData
{
    /// <summary>
    /// A separate field, not taken from the length of the stage list.
    /// </summary>
    public int stageNum;
    [SerializeField]
    public List<UseStageData> stage;
}

[System.Serializable]
public class UseStageData
{
    public int stageId;
    public string CnStagePath;
    public string EnStagePath;
    public string RuStagePath;
    public int sectionNum;
}
