using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bullet in the shop; its price is read from the price box's text.
/// </summary>
public class ShopItemScript : MonoBehaviour
{
	//nummer des bullets
	public int itemNumber;
	public GameObject priceBox;
	public GameObject selectImage;
	//reicht die nummer des Bullets weiter; kümmert sich um die abbuchung vom coinskonto
	public BuyBulletScript bbs;
	//itemPrice
	private int ip;
	//blockiert die aufforderung in den shop zugehen, es kann einfach ausgewählt werden
	public bool free;

	public int itemPrice()
	{
		return ip;
	}

	private void Awake()
	{
		//initialize itemprice because its needed by buybullet
		ip = int.Parse(priceBox.GetComponentInChildren<Text>().text);
	}

	// Use this for initialization
	private void Start ()
	{
		//Reset
		if(bbs.ResetPurchases)
		{
			// A debug switch that clears this purchase and resets the selection to bullet 0 on
			// every start.
			PlayerPrefs.SetInt(itemNumber.ToString(), 0);
			PlayerPrefs.SetInt("used", 0);
		}
		//set up bullet/ set image and text
		SetUp();
	}

	//setup the bullet; setting image and text
	public void SetUp()
	{
		//if this bullet was bought
		if(PlayerPrefs.GetInt(itemNumber.ToString(), 0) == 1)
		{
			//set the color
			priceBox.SetActive(false);
		}
		//if this bullet is the used one
		if(PlayerPrefs.GetInt("used",0) == itemNumber)
		{
			//set selectImage active
			selectImage.SetActive(true);
			//set new used bullet
			bbs.usedBullet = this;
		}
		else//otherwise
		{
			//deactivate selectImage
			selectImage.SetActive(false);
		}
	}

}
