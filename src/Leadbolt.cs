/*
 * Loads an interstitial advert on Android, choosing one of three ad IDs at random with equal odds.
 */
using UnityEngine;

public class Leadbolt : MonoBehaviour {
	public void CallLB()
	{
		// The integer range leaves out 30, giving 0–29: 0–9 picks the first ID, 10–19 the second,
		// 20–29 the third.
		int i = UnityEngine.Random.Range(0,30);
		string advId;
		if(i < 10)
		{
			advId = "YOUR_LEADBOLT_AD_ID_1";
		}
		else
		{			
			if(i < 20)
			{
				advId = "YOUR_LEADBOLT_AD_ID_2";
			}
			else
			{
				advId = "YOUR_LEADBOLT_AD_ID_3";
			}
		}
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// Fetches the running Android activity, which the wrapper needs to show the ad; this only
		// works in an Android build.
		var currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The using block releases the Java object reference after the call.
		using(AndroidJavaObject  adWrapper = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity",currentActivity))
		{					
			adWrapper.Call("loadAd",advId);
		}	
		currentActivity.Dispose();
		jc.Dispose();
	}
}
