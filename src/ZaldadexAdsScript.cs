using UnityEngine;

public class ZaldadexAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// IDs and banner placement are set before Initialize so the manager starts with them.
	/// </summary>
	void Awake(){
		AdsManager manager = AdsManager.SharedObject();
		manager.admobBannerID = "ADMOB_BANNER_ID";
		manager.showBannerAtTop = true;
		manager.admobIntertitialID = "ADMOB_INTERSTITIAL_ID";
		manager.LeadboltApiKey = "LEADBOLT_API_KEY";
		manager.HeyzapPublisherID = "HEYZAP_PUBLISHER_ID";
		manager.Initialize ();
	}
}
