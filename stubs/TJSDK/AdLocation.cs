// Stand-in for the maker's ad-location switch: only its state names.
namespace BelviNia.EvviTec.Ads
{
    public class AdLocation
    {
        public enum AdLocState
        {
            UnInit,
            Init,
            Open,
            Close
        }
    }
}
