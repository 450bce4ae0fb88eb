/*
 * Singleton front for ads that the rest of the game calls. It forwards banner, interstitial and
 * rewarded video requests to the AdTest4399 component it holds. Awake keeps the first instance
 * alive across scene loads and destroys any later copy. Interstitials are limited by a call
 * counter.
 */
using UnityEngine;
using System.Collections;
using System;

public class AdmobInterface : MonoBehaviour {
	//==========传入参数============
	public enum BannerPosition : int
	{
		ABSOLUTE = 0,
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        MIDDLE_LEFT = 4,
        MIDDLE_CENTER = 5,
        MIDDLE_RIGHT = 6,
        BOTTOM_LEFT = 7,
        BOTTOM_CENTER = 8,
        BOTTOM_RIGHT = 9
    };
    #region 4399广告
    public static AdmobInterface instance;
    //==========抽象类接口(无需变化)=================
    public BannerPosition bannerPosition;
    /// <summary>
    /// Must be assigned before any Show or Remove call, because those methods call it without a
    /// null check.
    /// </summary>
    public AdTest4399 adTest4399;
    public bool IsBannerAvailable = false;
    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    [HideInInspector]
    public Action OnCompletedRewardVideo = null;
    [HideInInspector]
    public Action OnFailedRewardVideo = null;
    [HideInInspector]
    public Action OnCompletedFullScreen = null;
    public int AdOnVideo = 0;
    public int AdOnFial = 0;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
        }
    }

    /// <param name="OnCompleted">成功获取处理</param>
    /// <param name="OnFailed">失败获取处理</param>
    public void RegisterEvent(Action OnCompleted, Action OnFailed)
    {
        // Replaces any earlier pair instead of adding to it, so only the most recent pair is kept.
        this.OnCompletedRewardVideo = null;
        this.OnFailedRewardVideo = null;
        this.OnCompletedRewardVideo = OnCompleted;
        this.OnFailedRewardVideo = OnFailed;
    }

    public void RegisterEventFullScreen(Action OnCompleted, Action OnFailed)
    {
        this.OnCompletedFullScreen = OnCompleted;
    }


    //展示插屏广告
    public void ShowInterstitialIE()
    {
        // Shows an ad on every fourth call. Calls one to three raise AdOnFial to 1, 2 and 3; the
        // fourth call finds 3, shows the ad and resets the counter to 0.
        if (AdOnFial >= 3)
        {
            adTest4399.ShowInter();
            AdOnFial = 0;
        }
        else
        {
            AdOnFial++;
        }
    }
    //展示横幅广告
    public void ShowBanner()
    {
        adTest4399.ShowBanner();
    }
    //移除横幅广告
    public void RemoveBanner()
    {
        adTest4399.HidBanner();
    }
    public void ShowRect()
    {

    }
    public void HideRect()
    {

    }
    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;

        }
    }
    Coroutine maskCoroutine;
    GameObject loadingMask;

    public void ShowRewardVideo(Action backCall)
    {
        // The callback goes straight to AdTest4399, not through OnCompletedRewardVideo.
        adTest4399.ShowVideo(backCall);
    }
    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4f);
    }
    private void onRewardedVideoEvent(string eventName, string msg)
    {
    }
    #endregion
    bool isFinished = false;
    bool IsRemoveAds = false;
}
