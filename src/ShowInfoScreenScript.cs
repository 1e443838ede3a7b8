using UnityEngine;
using UnityEngine.UI;

//only Coins Textster
public class ShowInfoScreenScript : MonoBehaviour {

	public InfoScript infoScript;
	//attention the gameobject should have a child named Image and a child named "Button_Text" with only two chars
	//infoText
	public Text InfoText;
	private RawImage myImage;

	// Use this for initialization
	private void Start ()
	{
		myImage = GetComponent<RawImage>();
	}

	public void ShowInfoScreen()
	{
		infoScript.ShowInfoScreen(myImage, InfoText.text);
	}

	public void NotEnoughCoins(Text text)
	{
		infoScript.ShowWrongInfoScreen(myImage, text.text);
	}

	/// <summary>
	/// Same as NotEnoughCoins: the loss sound with the given text.
	/// </summary>
	public void BorderReached(Text text)
	{
		infoScript.ShowWrongInfoScreen(myImage, text.text);
	}
}
