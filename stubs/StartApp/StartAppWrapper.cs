// Stand-in for the StartApp plug-in (an ad service): prints each call. loadAd readies one exit ad;
// a back press shows it and takes the press, and with none ready the press is left to the caller.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool exitAdReady;

        public static void loadAd()
        {
            Debug.Log("StartApp: loadAd");
            exitAdReady = true;
        }

        public static bool onBackPressed(string gameObjectName)
        {
            Debug.Log("StartApp: onBackPressed " + gameObjectName);
            if (!exitAdReady) return false;
            Debug.Log("StartApp: showing the exit ad");
            exitAdReady = false;
            return true;
        }
    }
}
