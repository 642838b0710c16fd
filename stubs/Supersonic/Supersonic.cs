// Stand-in for the Supersonic plug-in (an ad service): prints each call.
using UnityEngine;

public static class Supersonic
{
    public static void init() { Debug.Log("Supersonic: init"); }
    public static void reportAppStarted() { Debug.Log("Supersonic: reportAppStarted"); }
}
