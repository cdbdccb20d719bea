// Stand-in for the maker's SDK entry object "TJSDK": the ad, analytics and billing services are not
// here. It reads SDKConfig, answers the ad-location state, logs analytics and hands pay results on.
using System.Collections;
using System.Collections.Generic;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Pay;
using LitJson;
using UnityEngine;

public class TJSDKBase : MonoBehaviour
{
    static TJSDKBase instance;

    public JsonData SDKConfig;
    /// <summary>UnInit until Start, then Init, then Open half a second later unless set otherwise.</summary>
    public AdLocation.AdLocState adLocState = AdLocation.AdLocState.UnInit;
    /// <summary>The pay adapter in use; its caller sets it.</summary>
    public PayBase pay;

    public static TJSDKBase Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("TJSDK").AddComponent<TJSDKBase>();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        SDKConfig = JsonMapper.ToObject(Resources.Load<TextAsset>("SDKConfig").text);
    }

    void Start()
    {
        if (adLocState == AdLocation.AdLocState.UnInit)
        {
            adLocState = AdLocation.AdLocState.Init;
        }
        StartCoroutine(OpenAds());
    }

    IEnumerator OpenAds()
    {
        yield return new WaitForSeconds(0.5f);
        if (adLocState == AdLocation.AdLocState.Init)
        {
            adLocState = AdLocation.AdLocState.Open;
        }
    }

    public AdLocation.AdLocState GetAdLocState()
    {
        return adLocState;
    }

    public void AnalyzePay(string money, string product)
    {
        Debug.Log("AnalyzePay " + money + " " + product);
    }

    public void AnalyzeEvent(string eventName, Dictionary<string, string> data)
    {
        Debug.Log("AnalyzeEvent " + eventName);
    }

    public void OnPayResult(string result)
    {
        pay.OnPayResult(result);
    }
}
