using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bullet shop: buys or selects a bullet; bought state lives under the item number's string as a
/// PlayerPrefs key.
/// </summary>
public class BuyBulletScript : MonoBehaviour 
{
	public ShopItemScript usedBullet;
	public Text coinsText;
	private int coins;
	public bool ResetPurchases;

	public void Buy(ShopItemScript sis)
	{
		// Free or already bought bullets skip payment and are only selected.
		if(!sis.free && PlayerPrefs.GetInt(sis.itemNumber.ToString(), 0) == 0)
		{
			//get coins
			coins = PlayerPrefs.GetInt("coins", 0);
			//check price
			if(coins >= sis.itemPrice())
			{
				//price is fine
				//setcoins
				staticSoundScript.PlayBuySound();
				// Coins are written straight to PlayerPrefs here, not through the coin helper the
				// other shops use.
				coins -= sis.itemPrice();
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetInt(sis.itemNumber.ToString(), 1);
				//set the new coins
				SetUpCoins();
				//select
				Select(sis);
			}
			else
			{
				staticSoundScript.PlayLoseLifeSound();
				staticTapjoyAdsHelper.ShowNEGS();
			}
		}
		else
		{
			//play button sound
			staticSoundScript.PlayButtonSound();
			//bullet already bought; select it
			Select(sis);
		}
	}

	private void Select(ShopItemScript sis)
	{
		//sets the used bullet to this bullet
		PlayerPrefs.SetInt("used", sis.itemNumber);
		// The previous bullet is refreshed first to clear its marker; then the new one sets itself
		// as usedBullet.
		usedBullet.SetUp();
		sis.SetUp();
	}

	//make the coinstext up to date
	public void SetUpCoins()
	{
		// Shows the cached coins field, which is only current right after a purchase.
		coinsText.text = coins.ToString();
	}
}
