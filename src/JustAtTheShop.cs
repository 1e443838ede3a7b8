using UnityEngine;

public class JustAtTheShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Runs once each time this object starts, showing the shop advert.
        staticTapjoyAdsHelper.ShowShopAd();
    }
}
