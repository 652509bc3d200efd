/*
 * Requests a Chartboost interstitial at the HomeScreen location and then loads the "main" scene
 * right away. OnEnable attaches one handler to each Chartboost static event it names, and
 * OnDisable detaches the same set. Every handler appends one line describing its event to the Log
 * text. The three should-display handlers answer true on every call.
 */
using UnityEngine;
using UnityEngine.UI;

using ChartboostSDK;

public class CBScene : MonoBehaviour {

	/// <summary>
	/// Must be assigned in the inspector, since every handler writes to it; its text only grows
	/// while the object lives.
	/// </summary>
	public Text Log; // Text to populate with ad event messages
	
    
    public void Start()
    {
        // The ad request is made and the scene load follows without waiting for any of the events
        // handled below.
        Chartboost.showInterstitial(CBLocation.HomeScreen);
        Application.LoadLevel("main");
    }
    /// <summary>
    /// Unity calls OnEnable before Start, so these handlers are attached before showInterstitial
    /// runs in Start.
    /// </summary>
    void OnEnable()
	{
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial; 
		Chartboost.didDisplayInterstitial += didDisplayInterstitial; 
		
		
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps; 
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo; 
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo; 
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		
		Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	/// <summary>
	/// The events are static and outlive this object, so every += in OnEnable needs its -= here.
	/// Otherwise the SDK would keep invoking handlers on a destroyed object whose Log is gone.
	/// </summary>
	void OnDisable()
	{
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial; 
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial; 
		
		
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps; 
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
		
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo; 
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo; 
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}
	
	
	/// <summary>
	/// Failure handlers format the error and the location through their string conversions.
	/// </summary>
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) 
	{ 
		Log.text += "\n" +
			string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location);
	}
	void didDismissInterstitial(CBLocation location) 
	{ 
		Log.text += "\ndidDismissInterstitial: " + location;
	}
	void didCloseInterstitial(CBLocation location) 
	{ 
		Log.text += "\ndidCloseInterstitial: " + location;
	}
	void didClickInterstitial(CBLocation location) 
	{ 
		Log.text += "\ndidClickInterstitial: " + location;
	}
	void didCacheInterstitial(CBLocation location) 
	{ 
		Log.text += "\ndidCacheInterstitial: " + location;
	}
	/// <summary>
	/// The return value answers the SDK's should-display query for interstitials; here it is always
	/// true and is logged first.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location) 
	{ 
		Log.text += "\nshouldDisplayInterstitial: " + location; 
		return true;
	}
	void didDisplayInterstitial(CBLocation location) 
	{ 
		Log.text += "\ndidDisplayInterstitial: " + location;
	}
	
	
	/// <summary>
	/// The more-apps handlers mirror the interstitial ones with slightly different message wording.
	/// </summary>
	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) 
	{ 
		Log.text += "\n" + 
			string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location);
	}
	void didDismissMoreApps(CBLocation location) 
	{ 
		Log.text += "\n" + 
			string.Format("didDismissMoreApps at location: {0}", location);
	}
	void didCloseMoreApps(CBLocation location) 
	{ 
		Log.text += "\n" + 
			string.Format("didCloseMoreApps at location: {0}", location);
	}
	void didClickMoreApps(CBLocation location) 
	{ 
		Log.text += "\n" + 
			string.Format("didClickMoreApps at location: {0}", location);
	}
	void didCacheMoreApps(CBLocation location) 
	{ 
		Log.text += "\n" +
			string.Format("didCacheMoreApps at location: {0}", location);
	}
	/// <summary>
	/// Same always-true answer as for interstitials, here for the more-apps page.
	/// </summary>
	bool shouldDisplayMoreApps(CBLocation location) 
	{ 
		Log.text += "\n" + 
			string.Format("shouldDisplayMoreApps at location: {0}", location);
		return true; 
	}
	void didDisplayMoreApps(CBLocation location) 
	{ 
		Log.text += "\ndidDisplayMoreApps: " + location;
	}
	
	
	/// <summary>
	/// Not tied to one ad type; logs a click the SDK could not record.
	/// </summary>
	void didFailToRecordClick(CBLocation location, CBImpressionError error) 
	{ 
		Log.text += "\n" + 
			string.Format("didFailToRecordClick: {0} at location: {1}", error, location);
	}
	
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) 
	{ 
		Log.text += "\n" + 
			string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location);
	}
	void didDismissRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\ndidDismissRewardedVideo: " + location;
	}
	void didCloseRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\ndidCloseRewardedVideo: " + location;
	}
	void didClickRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\ndidClickRewardedVideo: " + location;
	}
	void didCacheRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\ndidCacheRewardedVideo: " + location;
	}
	/// <summary>
	/// Always true, so rewarded videos are never held back by this object.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\nshouldDisplayRewardedVideo: " + location; 
		return true;
	}
	/// <summary>
	/// The reward amount is only logged; no game value is changed.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) 
	{ 
		Log.text += "\n" + 
			string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location);
	}
	void didDisplayRewardedVideo(CBLocation location) 
	{ 
		Log.text += "\ndidDisplayRewardedVideo: " + location;
	}
	
	
	/// <summary>
	/// Logs when the SDK reports an in-play ad cached for the location.
	/// </summary>
	void didCacheInPlay(CBLocation location) 
	{ 
		Log.text += "\ndidCacheInPlay called: " + location;
	}
	
	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) 
	{ 
		Log.text += "\n" + 
			string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location);
	}
	
	
	/// <summary>
	/// Takes no location, so the line carries only the event name.
	/// </summary>
	void didPauseClickForConfirmation() 
	{ 
		Log.text += "\ndidPauseClickForConfirmation called";
	}
	
	
	/// <summary>
	/// Called before a video shows; logging is its only effect here.
	/// </summary>
	void willDisplayVideo(CBLocation location) 
	{ 
		Log.text += "\nwillDisplayVideo: " + location;
	}
	
	
}
