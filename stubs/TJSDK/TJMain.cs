// Stand-in for the maker's cross-promotion service: no server, one placeholder icon with a blank sprite.
using UnityEngine;

namespace BelviNia.EvviTec.TJMiniAd
{
    public class TJMain
    {
        public static readonly TJMain Instance = new TJMain();

        readonly TJDataItem item = new TJDataItem { iconSprite = new Sprite(), url = "http://promo.example/app" };

        public bool isIconReady()
        {
            return item != null;
        }

        public TJDataItem GetIconData()
        {
            return item;
        }

        public void ShowIconEvent()
        {
            Debug.Log("TJMain.ShowIconEvent " + item.url);
        }

        public void FreshIcon()
        {
            Debug.Log("TJMain.FreshIcon");
        }

        public void OpenIconUrl(TJDataItem data)
        {
            Application.OpenURL(data.url);
        }
    }

    public class TJDataItem
    {
        public Sprite iconSprite;
        public string url;
    }
}
