using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level and fall-speed shop; displayed speed = 30 + level + brainspeed, where brainspeed is an
/// offset of 0 or less.
/// </summary>
public class GameUpgradeScript : MonoBehaviour
{
	//the number of this text gets changed each level
	public Text brainspeedText;
	//set the Text if there is a border reached
	public Text brainSpeedBorderReached;
	//brainspeed numbers
	//brainForce is the border 
	private int brainspeedMinBorder = 30;

	//the decrease amount when buying new brainspeed
	private int buyBrainForceDecreaseAmount = 10;

	//the Text that displays the level
	public Text levelText;
	private int brainspeed;
	private int brainForce;
	private int coins;
	private int level;
	//the prices
	public int brainspeedPrice;
	public int levelPrice;
	//is true if the user reached the border- the button wont work in this case
	private bool brainspeedMin;
	//attention ship should not be called by the buttons
	//but by the text object! 
	public ShowInfoScreenScript infoScript;

	// Use this for initialization
	private void Start () 
	{
		SetUpTextsAtStart();
	}

	//sets the texts; prevents bugs
	private void SetUpTextsAtStart()
	{
		//set the values so the texts wont be wrong
		//at start refresh coins-test
		level = PlayerPrefs.GetInt("level", 1);
		coins = PlayerPrefs.GetInt("coins", 0);
		brainspeed = PlayerPrefs.GetInt("brainForce", 0);
		// E.g. level 5 gives a base of 35; an offset of -10 shows speed 25, which is at the limit,
		// so MIN.
		brainForce = 30 + level;

		//is Slow?
		if(brainForce + brainspeed <= brainspeedMinBorder )
		{
			//set the text
			SetBrainSpeedMin();
		}
		else
		{
			//set the text
			brainspeedText.text = "BRAIN SPEED: " + (brainForce + brainspeed).ToString();
		}
		//set the text
		levelText.text = "YOUR LEVEL: " + level.ToString();
	}

	//increase the level
	//the level is to know at what speed the brain should fall
	private void AddLevel()
	{
		//increase level
		level = level + 1;
		//set text
		levelText.text = "YOUR LEVEL: " + level.ToString();
		//set value
		PlayerPrefs.SetInt("level", level);
		// Raising the level raises the base, but once brainspeedMin is set the offset is not
		// raised with it.
		brainForce = 30 + level;

		//is slow?
		if(brainForce + brainspeed <= brainspeedMinBorder )
		{
			//set the text
			SetBrainSpeedMin();
		}
		else
		{
			//above the border again, so speed can be bought again
			brainspeedMin = false;
			//set the text
			brainspeedText.text = "BRAIN SPEED: " + (brainForce + brainspeed).ToString();
		}
	}

	public void BuyBrainSpeed()
	{
		//at first refresh coins
		coins = PlayerPrefs.GetInt("coins", 0);

		//if not maximum level = border reached
		if(!brainspeedMin)
		{
			//if enough coins to pay
			if(coins >= brainspeedPrice)
			{
				//pay the price
				PayThePrice(brainspeedPrice);
				//decrease the brainspeed by the value of buyBrainForceDecreaseAmount
				brainspeed = brainspeed - buyBrainForceDecreaseAmount;

				//is Slow?
				if(brainForce + brainspeed <= brainspeedMinBorder )
				{
					//set the text
					SetBrainSpeedMin();
				}
				else
				{
					//set the text
					brainspeedText.text = "BRAIN SPEED: " + (brainForce + brainspeed).ToString();
				}

				//save the brainspeed
				PlayerPrefs.SetInt("brainForce", brainspeed);
			}
			else
			{
				staticTapjoyAdsHelper.ShowNEGS();
			}
		}
		else
		{
			//border reached
			infoScript.BorderReached(brainSpeedBorderReached);
		}
	}

	public void BuyLevel()
	{
		//refresh coins
		coins = PlayerPrefs.GetInt("coins", 0);

		//if enough coins
		if(coins >= levelPrice)
		{
			//pay
			PayThePrice(levelPrice);
			//increase level
			//this increases the brainspeed too
			AddLevel();
		}
		else
		{
			staticTapjoyAdsHelper.ShowNEGS();
		}
	}

	private void PayThePrice(int price)
	{
		staticSoundScript.PlayBuySound();
		staticTapjoyAdsHelper.OnCoinsChanged(-price);
	}

	private void SetBrainSpeedMin()
	{
		//user reached Slow level
		brainspeedMin = true;
		// The offset is set so base + offset is exactly 30, e.g. level 5 gives -5.
		brainspeed = brainspeedMinBorder - brainForce;
		//save changes
		PlayerPrefs.SetInt("brainForce", brainspeed);
		//set text
		brainspeedText.text = "BRAIN SPEED: MIN";
	}
}
