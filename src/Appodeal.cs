/*
 * Static wrappers that forward each call through Unity's Android bridge to the Java class
 * com.appodeal.ads.Appodeal, so they only work in an Android player. Calls that need a context
 * first read the current activity from com.unity3d.player.UnityPlayer. Each call creates its Java
 * handles inside using blocks and disposes them at the end, so nothing is kept between calls. The
 * initialize overload that takes an AppodealCallbacks hands a proxy object to the Java side, which
 * then calls back into C# on ad events.
 */
using UnityEngine;
public class Appodeal
{
	public static void initialize(string appKey)
	{
		// The activity is looked up again on every call rather than stored, so the wrapper always
		// passes whichever activity Unity currently reports.
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			cls_Appodeal.CallStatic("initialize", obj_Activity, appKey);
		}
	}
	
	public static void initialize(string appKey, AppodealCallbacks callbacks)
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			// The callbacks object is an AndroidJavaProxy, so the Java side receives it as its
			// callback interface and its event methods run in C#.
			cls_Appodeal.CallStatic("initialize", obj_Activity, appKey, callbacks);
		}
	}
	
	public static void cacheBanner()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			cls_Appodeal.CallStatic("cacheBanner", obj_Activity);
		}
	}
	
	
	public static bool showBanner()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			// The generic CallStatic<bool> converts the Java boolean result into the C# return
			// value.
			return cls_Appodeal.CallStatic<bool>("showBanner", obj_Activity);
		}
	}

	public static bool showBannerWithPriceFloor()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			return cls_Appodeal.CallStatic<bool>("showBannerWithPriceFloor", obj_Activity);
		}
	}
	
	/// <summary>
	/// Unlike the banner calls, the status and setting calls pass no activity, only their own
	/// arguments, if any.
	/// </summary>
	public static bool isLoaded()
	{
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			return cls_Appodeal.CallStatic<bool>("isLoaded");
		}
	}
	
	public static bool isLoadedPrecache()
	{
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			return cls_Appodeal.CallStatic<bool>("isLoadedPrecache");
		}
	}
	
	public static void setAutoCache(bool autoCache)
	{
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			cls_Appodeal.CallStatic("setAutoCache", autoCache);
		}
	}
	
	public static void setOnLoadedTriggerBoth(bool onLoadedTriggerBoth)
	{
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			cls_Appodeal.CallStatic("setOnLoadedTriggerBoth", onLoadedTriggerBoth);
		}
	}
	
	public static void disableNetwork(string network)
	{
		using (AndroidJavaClass cls_Appodeal = new AndroidJavaClass("com.appodeal.ads.Appodeal"))
		{
			cls_Appodeal.CallStatic("disableNetwork", network);
		}
	}
}
