using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sells either a one-off skill, stored as "buyed" under skillName, or stackable items counted
/// under itemname.
/// </summary>
public class CannonSkillScript : MonoBehaviour
{
	public int price;
	public string skillName;
	public string itemname;
	//text gets displayed in infoscreen
	public Text InfoText;
	//amount of items text
	public Text itemAmountText;
	//price-backround
	public GameObject priceBox;
	public InfoScript infoScript;
	private RawImage myImage;
	private int coins;
	private bool cannonBuyed;

	private void Awake()
	{
		//in order that everyone gets at least one item to test the item
		if(PlayerPrefs.GetInt("bombs", -1) == -1)
		{
			PlayerPrefs.SetInt("bombs",2);
		}
		if(PlayerPrefs.GetInt("slowtimes", -1) == -1)
		{
			PlayerPrefs.SetInt("slowtimes",2);
		}
	}

	// Use this for initialization
	private void Start () 
	{
		//get coins
		coins = PlayerPrefs.GetInt("coins", 0);
		myImage = GetComponent<RawImage> ();

		//set text to the amount of item
		if(itemAmountText != null)
			itemAmountText.text = PlayerPrefs.GetInt(itemname, 0).ToString();
		
		//if this cannon was bought by the user
		if(PlayerPrefs.GetString(skillName,"notBuyed") == "buyed")
		{
			cannonBuyed = true;
			priceBox.SetActive(false);
		}
	}

	public void BuyMe()
	{
		//refresh coins
		coins = PlayerPrefs.GetInt("coins", 0);
		//if cannonBuyed is not set
		if(!cannonBuyed)
		{
			//check price
			if(coins >= price)
			{
				PayThePrice(price);

				//set cannon to buyed
				PlayerPrefs.SetString(skillName, "buyed");
				priceBox.SetActive(false);
				cannonBuyed = true;
			}
			else
			{
				staticTapjoyAdsHelper.ShowNEGS();
			}
		}
		else
		{
			staticSoundScript.PlayButtonSound();
		}
	}

	/// <summary>
	/// Items can be bought repeatedly; each purchase adds one to the stored count.
	/// </summary>
	public void BuyItem()
	{
		//refresh coins
		coins = PlayerPrefs.GetInt("coins", 0);
		//check price
		if(coins >= price)
		{
			//buy item
			PayThePrice(price);

			//get amount of items
			int i = PlayerPrefs.GetInt(itemname, 0);
			// A count of 0, or none stored, becomes 1.
			PlayerPrefs.SetInt(itemname, i + 1);
			itemAmountText.text = PlayerPrefs.GetInt(itemname, 0).ToString();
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

	//show infoscreen that skill can be selected
	public void ShowInfoScreen()
	{
		//call the infoscreen
		infoScript.ShowInfoScreen(myImage, InfoText.text);
	}
}
