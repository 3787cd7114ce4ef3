/*
 * Keeps one Chartboost helper alive across scenes; it starts the SDK and preloads an interstitial
 * and the more-apps page at the Default location. Each show method shows its ad if one is cached,
 * or else asks for it to be cached so a later call can show it.
 */
using UnityEngine;
using ChartboostSDK;

public class ShowAds : MonoBehaviour {

	public static ShowAds _instance;

	private void Awake () {

		DontDestroyOnLoad (this.gameObject);
		_instance = this;

		CBExternal.init();

		Chartboost.cacheInterstitial( CBLocation.Default );
		Chartboost.cacheMoreApps ( CBLocation.Default );
	}

	public void ShowMoreGames () {

		//Show more games - cross promotion
		if (Chartboost.hasMoreApps (CBLocation.Default)) {
			Chartboost.showMoreApps(CBLocation.Default);
			Debug.Log ("Chartboost Showing Ads");
		} else if (!Chartboost.hasMoreApps (CBLocation.Default)) {
			Chartboost.cacheMoreApps ( CBLocation.Default );
			Debug.Log ("Chartboost Caching More Games");
		}
	}

	public void ShowMyAds () {

		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial(CBLocation.Default);
			Debug.Log ("Chartboost Showing Ads");
		} else if (!Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.cacheInterstitial ( CBLocation.Default );
			Debug.Log ("Chartboost Caching Ads");
		}
	}
}
