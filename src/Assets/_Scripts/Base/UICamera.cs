/*
 * Sets up the UI at scene start. When the screen is wider than tall, it rotates every panel in
 * UIGameManager's list a quarter turn and scales the Canvas so a 1136x640 layout fits; otherwise
 * it fits a 640x1136 layout. It then gives its AudioSource to UIGameManager, opens the start image
 * panel and plays the audio three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICamera : MonoBehaviour
{
    public GameObject canvas;
    private float screenHeight;
    private float screenWidth;
    public AudioSource audioSource;
    private void Start()
    {
        //获取Canvas节点
        canvas = GameObject.Find("Canvas");
        //获取屏幕高度和宽度
        screenHeight = Screen.height;
        screenWidth = Screen.width;

        //判断横竖屏
        if (screenWidth > screenHeight)
        {
            //改变UI界面竖横里方向
            ChangeDirection();

            //1136,640
            //修改横屏UI的Reference Resolution
            ChangeScaleFactor(1136, 640);
        }
        else//竖屏
        {
            //修改竖屏的Reference Resolution
            ChangeScaleFactor(640, 1136);
        }

        UIGameManager._instance.audioSource = audioSource;
        StartCoroutine(DelayTime());

        UIGameManager._instance.OpenPanel(PanelName.StartImage);
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(3f);
        audioSource.Play();
    }

    /// <summary>
    /// 改变UI界面的横竖屏方向
    /// </summary>
    private void ChangeDirection()
    {
        foreach (KeyValuePair<PanelName, BasePanel> item in UIGameManager._instance.panelList)
        {
            item.Value.transform.Rotate(new Vector3(0, 0, 90));
        }
    }

    private void ChangeScaleFactor(int width, int height)
    {
        // Uses the smaller of the height and width ratios so the whole layout fits the screen. On
        // a 1080x2400 portrait screen, 2400/1136 is about 2.11, but 640 times that exceeds 1080,
        // so 1080/640 = 1.6875 is used instead.
        float factor = screenHeight / height;
        if (screenWidth < factor * width)
        {
            factor = screenWidth / width;
        }
        canvas.GetComponent<CanvasScaler>().scaleFactor = factor;
    }
}
