/*
 * Receives ad events from Java through a proxy, freezing game time and setting
 * StartNotification.pause while an ad is on screen.
 */
using UnityEngine;
public class AppodealCallbacks : AndroidJavaProxy
{	
	public AppodealCallbacks() : base("com.appodeal.ads.AppodealCallbacks") {
	}
	
	void onAdLoaded(bool isPrecache)
	{
	}

	void onAdFailedToLoad()
	{
	}
		
	void onAdShown()
	{
		Time.timeScale = 0;
		StartNotification.pause = true;
	}
	
	void onAdClicked()
	{
	}
	
	void onAdClosed()
	{
		Time.timeScale = 1;
		StartNotification.pause = false;
	}
}			
