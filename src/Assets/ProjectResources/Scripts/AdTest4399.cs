/*
 * Connects the game to ad code in the current Android activity. Start gets that activity through
 * the UnityPlayer class and sends it the six ad ids in one Init call. It then schedules the
 * banner, native, rewarded video and interstitial setup calls at staggered delays. Each public
 * Init, Show or Hide method forwards one named method call to the activity, and does nothing while
 * the activity reference is null. Update turns the Escape key into a press-twice-to-quit gesture.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdTest4399 : MonoBehaviour
{
    string App_id = "YOUR_APP_ID";
    string Banner_id = "YOUR_BANNER_ID";//横幅广告位id
    string Incentive_video_id = "YOUR_INCENTIVE_VIDEO_ID";//激励视频广告位id
    string Interstitial_id = "YOUR_INTERSTITIAL_ID";//插屏offerwall_id  工单墙啊
    string OpenScreen_id = "YOUR_OPENSCREEN_ID";//开屏开场
    string Native_id = "YOUR_NATIVE_ID";//自渲染信息流
    /// <summary>
    /// Counts Escape presses. Wait sets it back to 0 after 1.5 seconds, so only a second press
    /// inside that window quits.
    /// </summary>
    private int escapeTimes = 0;//退出间隔计时器
    AndroidJavaClass jc;
    AndroidJavaObject jo;

    private Action backCall;

    void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        //初始化
        jo.Call("Init", App_id, Banner_id, Incentive_video_id, Interstitial_id, OpenScreen_id, Native_id);
        // Invoke finds these methods by name, so the strings must match the method names. The four
        // setup calls run 0.5, 0.8, 1 and 1.5 seconds after the Init call above.
        Invoke("InitBanner", 0.5f);
        Invoke("InitNative", 0.8f);
        Invoke("InitVideo", 1f);
        Invoke("InitInter", 1.5f);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null)
            {
                if (escapeTimes == 0)
                {
                    // Only the first press of a pair shows the toast. A press while the count is
                    // already 1 skips the toast, raises the count to 2 and quits.
                    jo.Call("makeToast", "再次按下返回退出!");
                }
            }
            escapeTimes++;
            StartCoroutine("Wait");
            if (escapeTimes > 1)
            {
                // Stops every Wait started by name on this component, so no pending reset runs
                // before quitting.
                StopCoroutine("Wait");
                Application.Quit();
            }
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }

    public void InitBanner()
    {
        if (jo != null)
        {
            jo.Call("Init_Banner");
            Debug.Log("ad InitBanner");
        }
    }
    public void ShowBanner()
    {
        if (jo != null)
        {
            jo.Call("Show_Banner");
            Debug.Log("ad ShowBanner");
        }
    }
    public void HidBanner()
    {
        if (jo != null)
        {
            jo.Call("del_Banner");
            Debug.Log("ad HidBanner");
        }
    }


    public void InitNative()
    {
        if (jo != null)
        {
            jo.Call("Init_Native");
            Debug.Log("ad InitNative");
        }
    }
    public void ShowNative()
    {
        if (jo != null)
        {
            jo.Call("Show_Native");
            Debug.Log("ad ShowNative");
        }
    }
    public void HidNative()
    {
        if (jo != null)
        {
            jo.Call("Hid_Native");
            Debug.Log("ad HidNative");
        }
    }


    public void InitInter()
    {
        if (jo != null)
        {
            jo.Call("Init_Interstitial");
            Debug.Log("ad InitInter");
        }
    }
    public void ShowInter()
    {
        if (jo != null)
        {
            jo.Call("Show_Interstitial");
            Debug.Log("ad ShowInter");
        }
    }


    public void InitVideo()
    {
        if (jo != null)
        {
            // Unlike the other setup calls, this one also passes this GameObject's name.
            jo.Call("Init_Incentive_video", name);
            Debug.Log("ad InitVideo");
        }
    }
    public void ShowVideo(Action back)
    {
        if (jo != null)
        {
            // The callback is stored only when the activity exists. TestBackCall runs whichever
            // callback was stored last.
            backCall = back;
            jo.Call("Show_Incentive_video");
            Debug.Log("ad ShowVideo");
        }
    }

    public void TestBackCall()
    {
        backCall();
    }
}
