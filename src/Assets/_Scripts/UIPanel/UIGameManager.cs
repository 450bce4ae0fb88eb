/*
 * Manages the Canvas. On Awake it becomes the static _instance and reads the bought and reviewed
 * flags from PlayerPrefs (0 when never saved). It maps every PanelName to the BasePanel on the
 * Canvas child of the same name, then initialises localisation. OpenPanel shows a panel through
 * that map, and Comment opens the store page for this app.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGameManager : MonoBehaviour
{
    public static UIGameManager _instance;
    public AudioSource audioSource;
    public Dictionary<PanelName, BasePanel> panelList = new Dictionary<PanelName, BasePanel>();
    /// <summary>
    /// 0 为未购买，1为购买
    /// </summary>
    public int isBuy;
    /// <summary>
    /// 是否已评论
    /// </summary>
    public int isShow;

    private void Awake()
    {
        _instance = this;
        isBuy = PlayerPrefs.GetInt(PersonData.isBuy);
        isShow = PlayerPrefs.GetInt(PersonData.isShow);
        //获取Canvas下同名的面板
        foreach (PanelName panelName in Enum.GetValues(typeof(PanelName)))
        {
            // If a PanelName has no child of that name, Find returns null and this line throws, so
            // the enum and the Canvas children must stay in step.
            panelList.Add(panelName, transform.Find(panelName.ToString()).GetComponent<BasePanel>());
        }
        //加载语言
        LocalizationManager.GetInstance.Init();
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    public void OpenPanel(PanelName panelName)
    {
        panelList[panelName].Show();
    }

    /// <summary>
    /// 打开应用商店的评论页
    /// </summary>
    public void Comment()
    {
        // Opens the store's details page for this app's own identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
