/*
 * Drives a cross-promotion icon. Awake waits for TJSDKBase to leave the UnInit and Init states and
 * destroys the object if the state turns out to be Close. Each time the object is enabled, the
 * sprite and close button are hidden. If the state is Open, the icon is shown once TJMain reports
 * it ready. On disable the icon is refreshed, and Click opens the URL of the item that was shown.
 */
using UnityEngine;
using System.Collections;
using BelviNia.EvviTec.TJMiniAd;
using BelviNia.EvviTec.Ads;

/// <summary>
/// 添加到显示图标的对象上。并为它制作一个工作的coroutine
/// 用于交叉推广
/// </summary>
public class TJMiniCtrl : MonoBehaviour {

    public SpriteRenderer SR;
    public GameObject BtnClose;
    private TJDataItem iconDataItem;
    private void Awake()
    {
        Debug.Log("互推广告开关:"+ TJSDKBase.Instance.GetAdLocState());
        // Awake runs before the first OnEnable, so on first activation this check and PushAgain
        // poll side by side.
        StartCoroutine("Push");
    }

    IEnumerator Push()
    {
        while(TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.UnInit || TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Init)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Debug.Log("屏蔽系统初始化完成"+ TJSDKBase.Instance.GetAdLocState());
        if(TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Close)
        {
            Debug.Log("广告系统关闭中，删掉互推图标");
            Destroy(gameObject);   
        }
    }

    private void OnEnable()
    {
        // Unity stops coroutines when the object is deactivated, so each enable hides the icon
        // again and starts waiting anew.
        SR.gameObject.SetActive(false);
        BtnClose.SetActive(false);
        StartCoroutine("PushAgain");
    }

    IEnumerator PushAgain()
    {
        while (TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.UnInit || TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Init)
        {
            yield return new WaitForSeconds(1.0f);
        }
        Debug.Log("屏蔽系统初始化完成" + TJSDKBase.Instance.GetAdLocState());
        if (TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Open)
        {
            StartCoroutine("ShowPushIcon");
        }
        else
            Debug.Log("屏蔽系统没有打开");
    }

    IEnumerator ShowPushIcon()
    {
        while(!TJMain.Instance.isIconReady())
        {
            Debug.Log("icon没有准备好，继续准备加载");
            yield return new WaitForSeconds(0.1f);
        }
        // When GameManager.IsNoAd is set, the sprite and close button stay hidden even though the
        // icon is ready.
        if (TJMain.Instance.isIconReady()&&!GameManager.IsNoAd)
        {
            TJSDKBase.Instance.AnalyzeEvent("ad_Push", null);
            Debug.Log("互推icon准备好了，换成图标");
            SR.gameObject.SetActive(true);
            BtnClose.SetActive(true);
            iconDataItem = TJMain.Instance.GetIconData();
            SR.sprite = iconDataItem.iconSprite;
            TJMain.Instance.ShowIconEvent();
        }
        else
        {
            Debug.Log("互推广告Icon没有准备好");
        }
    }

    private void OnDisable()
    {
        // The refresh is asked for only while the ad state is Open.
        if (TJSDKBase.Instance.GetAdLocState() != AdLocation.AdLocState.Open)
        {
            return;
        }
        TJMain.Instance.FreshIcon();
    }

    private void Click()
    {
        // iconDataItem is assigned only after ShowPushIcon has displayed an icon; before that it
        // is null.
        TJMain.Instance.OpenIconUrl(iconDataItem);
    }

    private void Close()
    {
        Destroy(gameObject);
    }
}
