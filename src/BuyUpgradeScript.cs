using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrades for shoot force and reload time, each stopped at a limit after which buying only shows
/// a notice.
/// </summary>
public class BuyUpgradeScript : MonoBehaviour
{
	// bullets can fly further/faster
	public Text shootspeedText;
	public Text loadtimeText;
	//set the text when there is a border reached
	public Text shootSpeedBorderText;
	public Text loadTimeBorderText;
	/// <summary>
	/// From the default 500, in steps of 100, MAX is reached after 11 purchases (500 + 11*100 =
	/// 1600, clamped to 1550).
	/// </summary>
	private int shootspeedMaxBorder = 1550;
	private int buySpeedAmount = 100;

	private int speed;
	private int coins;
	private float loadtime;
	private float loadtimeMinBorder = 0.2f;
	private float buyLoadTimeDecreaseAmount = 0.1f;

	public int shootspeedPrice;
	public int loadtimePrice;

	private bool loadtimeMin;
	private bool shootspeedMax;

	//attention this script will be called by the button onClick() and the text objects!
	public ShowInfoScreenScript shootSpeed;
	public ShowInfoScreenScript loadTime;

	// Use this for initialization
	private void Start () 
	{
		//set the texts at start
		SetUpTextsAtStart();
	}

	private void SetUpTextsAtStart()
	{
		//the coins and the two values will be setted at start to dont have to cast the ints all the time to a string
		coins = PlayerPrefs.GetInt("coins", 0);
		speed = PlayerPrefs.GetInt("shootForce", 500);
		loadtime = PlayerPrefs.GetFloat("shootWaitTime", 0.5f);
		SetUpLoadTime();
		SetUpShootSpeed();
	}

	private void SetUpShootSpeed()
	{
		//if border reached
		if(speed >= shootspeedMaxBorder)
		{
			shootspeedMax = true;
			//set info text
			shootspeedText.text = "SHOOT SPEED: MAX";
			//set speed to maximum
			speed = shootspeedMaxBorder;
			// The clamped value is saved so a stored value over the limit is reduced to it.
			PlayerPrefs.SetInt("shootForce", speed);
		}
		else
		{
			PlayerPrefs.SetInt("shootForce", speed);
			//set the text
			shootspeedText.text = "SHOOT SPEED: "+ speed.ToString();
		}
	}

	public void BuyShootSpeed()
	{
		//first refresh coins
		coins = PlayerPrefs.GetInt("coins", 0);

		//if not maximum level = border reached
		if(!shootspeedMax)
		{
			//if enough coins to pay
			if(coins >= shootspeedPrice)
			{
				PayThePrice(shootspeedPrice);
				// The flag is set by SetUpShootSpeed, so the step that crosses the limit still
				// costs coins.
				speed = speed + buySpeedAmount;
				SetUpShootSpeed();
			}
			else
			{
				staticTapjoyAdsHelper.ShowNEGS();
			}
		}
		else
		{
			shootSpeed.BorderReached(shootSpeedBorderText);
		}
	}

	private void SetUpLoadTime()
	{
		//similar to shootSpeed
		//look above
		if((float)System.Math.Round(loadtime, 2) <= loadtimeMinBorder)
		{
			loadtimeMin = true;
			// Float subtraction can land slightly off 0.2 (0.3 - 0.1 gives 0.20000002), so the
			// rounded value is checked, and the minimum is saved exactly.
			loadtime = loadtimeMinBorder;
			PlayerPrefs.SetFloat("shootWaitTime", loadtime);
			loadtimeText.text = "LOAD TIME: MIN";
		}
		else
		{
			// Rounding hides float drift, e.g. 0.5 - 0.1 - 0.1 shows as 0.3 and not 0.30000001.
			loadtime = (float)System.Math.Round(loadtime ,2);
			loadtimeText.text = "LOAD TIME: " + loadtime.ToString() + "s";
		}
	}

	public void BuyLoadTimeDecrease()
	{
		//look above
		coins = PlayerPrefs.GetInt("coins", 0);
		if(!loadtimeMin)
		{
			if(coins >= loadtimePrice)
			{
				PayThePrice(loadtimePrice);
				loadtime = loadtime - buyLoadTimeDecreaseAmount;
				SetUpLoadTime();
				// Saved after SetUpLoadTime so the clamped or rounded value is stored.
				PlayerPrefs.SetFloat("shootWaitTime", loadtime);
			}
			else
			{
				staticTapjoyAdsHelper.ShowNEGS();
			}
		}
		else
		{
			loadTime.BorderReached(loadTimeBorderText);
		}
	}

	private void PayThePrice(int price)
	{
		staticSoundScript.PlayBuySound();
		// Coins are taken through the ad helper with a negative amount, not written here.
		staticTapjoyAdsHelper.OnCoinsChanged(-price);
	}
}
