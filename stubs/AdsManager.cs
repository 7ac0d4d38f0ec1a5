// Stand-in for the ads plug-in (AdMob, Leadbolt, Heyzap), which can't be had here: one shared
// manager that keeps its settings and is marked started by Initialize. It serves no ads.
public class AdsManager {
	static AdsManager shared = new AdsManager();
	public string admobBannerID, admobIntertitialID, LeadboltApiKey, HeyzapPublisherID;
	public bool showBannerAtTop;
	public bool initialized;

	public static AdsManager SharedObject () {
		return shared;
	}

	public void Initialize () {
		initialized = true;
	}
}
