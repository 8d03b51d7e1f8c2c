// Stand-in for the ad service (UnityEngine.Advertisements): a test ad is always ready, and showing
// one prints which placement was shown. No ad is fetched or played.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return true; }
        public static bool IsReady(string placementId) { return true; }
        public static void Show() { Show("video"); }
        public static void Show(string placementId) { Engine.Print("Ad shown: " + placementId); }
    }
}
