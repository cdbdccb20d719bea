/*
 * Queries a remote switch service once when the component starts and turns two public flags on
 * when the response asks for it. Start reads the app id from the SDK config, then a coroutine
 * builds the request URL from that id and Application.version. It hands the body, or an empty
 * string on error, to the parser. The flags are only ever set to true here, never reset.
 */
using UnityEngine;
using System.Collections;
using BelviNia.LANLANIA;
using System;
using LitJson;

namespace BelviNia
{
    public class RedSystemController : MonoSingleton<RedSystemController>
    {

        protected string appId = "YOUR_REDSYSTEM_APP_ID";

        protected static string MainUrl = "http://console.example/redsystem/api/check?appId={0}&locationInfo=1&netType=wifi&appVersion={1}";

        public bool commentFlag = false;
        public bool promoFlag = false;

        // Use this for initialization
        void Start()
        {
            Init(TJSDKBase.Instance.SDKConfig);
        }

        public void Init(JsonData config)
        {
            // Throws if the config lacks this nested key path, and then check never runs.
            appId = config["TJNativeiOS"]["TJNativeiOS"]["RedSystemID"].ToString();
            check();
        }

        protected void check()
        {
            StartCoroutine(Request((string res) =>
            {
                // An empty body, produced on a network error, leaves both flags unchanged.
                if (null != res && res.Length > 0)
                {
                    JsonData data = JsonMapper.ToObject(res);
                    // Keys.Contains is checked first, so a missing field skips the lookup.
                    if (data.Keys.Contains("comment") && data["comment"].Equals("on"))
                    {
                        commentFlag = true;
                    }
                    if (data.Keys.Contains("promo") && data["promo"].Equals("on"))
                    {
                        promoFlag = true;
                    }
                }
            }));
        }

        IEnumerator Request(Action<string> callback)
        {
            WWW www = new WWW(string.Format(MainUrl, appId, Application.version));
            // Yielding the WWW suspends the coroutine until the request finishes.
            yield return www;

            if (null != www.error)
            {
                callback(string.Empty);
            }
            else
            {
                callback(www.text);
            }
        }
    }

}
