/*
 * Sells ad removal for coins. A saved ads value of 0 means ads are removed, and the button then
 * destroys itself. revertPurchase sets the value back to 1 at start.
 */
using UnityEngine;

public class RemoveAds : MonoBehaviour 
{
	public bool revertPurchase;
	public GameObject rs;

	private void Start()
	{
		if(revertPurchase)
			PlayerPrefs.SetInt("ads", 1);
		
		SetUpButton();
	}

	public void RemoveAllAds(int price)
	{
		if(PlayerPrefs.GetInt("coins", 0) >= price)
		{
			staticSoundScript.PlayBuySound();
			staticTapjoyAdsHelper.OnCoinsChanged(-price);

			PlayerPrefs.SetInt("ads", 0);
			AdsScript.RemoveAds();
			rs.SetActive(true);
			SetUpButton();
		}
		else
		{
			staticTapjoyAdsHelper.ShowNEGS();
		}
	}

	//if user already bought the Remove Ads Buttons destroy it
	private void SetUpButton()
	{
		if(PlayerPrefs.GetInt("ads", 1) == 0)
		{
			Destroy(gameObject);
		}
	}
}
