using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared info panel; the Show variants differ only in sound and in whether an image is copied.
/// </summary>
public class InfoScript : MonoBehaviour 
{
	//canvas und inhalt
	public GameObject InfoTextParent;
	//image of the selected cannon
	public RawImage selectedCannon;
	public Text selectedInfoText;

	//Zeigt den Info screen für ein Canon an
	//cannon- die aktuelle Kanone
	//informationstext welche über der kanone angezeigt werden soll
	public void ShowInfoScreen(RawImage Cannon, string InfoText)
	{
		staticSoundScript.PlayButtonSound();
		selectedCannon.texture =  Cannon.texture;
		// The colour is copied too, so a locked cannon's tint shows in the preview.
		selectedCannon.color = Cannon.color;
		selectedInfoText.text = InfoText;
		InfoTextParent.SetActive(true);
	}

	//play losLife sound
	public void ShowWrongInfoScreen(RawImage Cannon, string InfoText)
	{
		staticSoundScript.PlayLoseLifeSound();
		selectedCannon.texture =  Cannon.texture;
		selectedCannon.color = Cannon.color;
		selectedInfoText.text = InfoText;
		InfoTextParent.SetActive(true);
	}

	//hides the infoscreen
	public void HideInfoScreen()
	{
		staticSoundScript.PlayButtonSound();
		InfoTextParent.SetActive(false);
	}

	//shows a Info screen about upgrade
	public void ShowUpgradeInfoScreen(Text InfoText)
	{
		staticSoundScript.PlayButtonSound();
		selectedInfoText.text = InfoText.text;
		InfoTextParent.SetActive(true);
	}
}
