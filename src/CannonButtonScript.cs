using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cannon choice button: locked until the stored level reaches neededLevel, then selectable as the
/// used cannon.
/// </summary>
public class CannonButtonScript : MonoBehaviour 
{
	//in order to show this cannon 
	public int neededLevel;
	//der canonName (n) wird als neuer usedCannon eingetragen
	public string cannonName;
	//text vom button
	public Text text;
	public Text InfoText;
	//Textur des zu verwendenden Cannons
	public Texture cannonImage;
	//infoScript wird zum aufrufen der methode infoscreen benötigt
	public InfoScript infoScript;
	private RawImage myImage;
	private bool cannonUnlocked;
	public CannonButtonScript[] allCannons;

	// Use this for initialization
	private void Start () 
	{
		
		myImage = GetComponent<RawImage>();
		if(PlayerPrefs.GetInt("level", 1) < neededLevel)
		{
			// A locked button keeps its default image and takes the info panel's current text as
			// its own.
			text.text = "Reach Level " + neededLevel.ToString();
			//set the text for lock= locked
			InfoText.text = infoScript.selectedInfoText.text;
		}
		else
		{
			myImage.texture = cannonImage;
			cannonUnlocked = true;
			// if this canon is used set the button text to USED; otherwise set the button text to SELECT
			if(PlayerPrefs.GetString("usedcannon","Cannon1") == cannonName)
			{
				text.text = "USED";
			}
			else
			{
				text.text = "SELECT";
			}
		}
	}

	//select canon
	public void ShowInfoScreen()
	{
		// The info screen opens for locked cannons too; only unlocked ones are selected.
		infoScript.ShowInfoScreen(myImage, InfoText.text);
		//change the cannonName, that the new cannon will be visible!
		if(cannonUnlocked)
		{
			PlayerPrefs.SetString("usedcannon", cannonName);

			foreach(CannonButtonScript cbs in allCannons)
			{
				// Every button refreshes so only the new choice reads USED.
				cbs.ResetCannonName(cbs);
			}
		}
	}

	/// <summary>
	/// Takes the button to update as an argument, though each caller passes the instance itself.
	/// </summary>
	public void ResetCannonName(CannonButtonScript cannon)
	{
		//if the abomment is reached
		if(PlayerPrefs.GetInt("level", 1) >= cannon.neededLevel)
		{
			// if this canon is used set the button text to USED; otherwise set the button text to SELECT
			if(PlayerPrefs.GetString("usedcannon","Cannon1") == cannon.cannonName)
			{
				cannon.text.text = "USED";
			}
			else
			{
				cannon.text.text = "SELECT";
			}
		}
	}
}
