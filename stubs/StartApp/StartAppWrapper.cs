// Stand-in for the StartApp plug-in (an ad service): prints each call; it has no exit ad to show,
// so it never takes the back press.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() { Debug.Log("StartApp: loadAd"); }

        public static bool onBackPressed(string gameObjectName)
        {
            Debug.Log("StartApp: onBackPressed " + gameObjectName);
            return false;
        }
    }
}
