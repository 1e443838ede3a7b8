using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marks the stored language choice by tinting the button cyan; tp.usedLB must point at the
/// selected button before ChangeLanguage runs.
/// </summary>
[RequireComponent(typeof(Button))]
public class LanguageButton : MonoBehaviour
{
	public string thisLanguage;
	private Image i;
	public TranslatorParent tp;
	public UI_Manager ui_m;
	private Color c;

	private void Start () 
	{
		//spiellstand die Sprache und makieren diesen Button
		if(PlayerPrefs.GetString("language") == thisLanguage)
		{
			// Runs after TranslatorParent.Awake has stored a language, so one button always
			// matches on first start.
			SetColor(true);
			tp.usedLB = this;
		}
	}

	public void SetColor(bool selected)
	{
		// Looked up lazily because SetColor can be called on another button before that button's
		// Start.
		if(i == null)
			i = GetComponent<Image>();
		
		if(selected)
			c = Color.cyan;
		else
			c = Color.white;
		i.color = c;
	}

	public void ChangeLanguage()
	{
		staticSoundScript.PlayButtonSound();
		//Sprache ändern
		PlayerPrefs.SetString("language",thisLanguage);

		//Farbe ändern
		tp.usedLB.SetColor(false);
		// Old button un-tinted first, then this one set, so exactly one button stays cyan.
		tp.usedLB = this;
		SetColor(true);
		SpecialSettings();

		//Get all Translators under the TranslatorParent and change the Language
		tp.SetLanguage();
	}

	//e.g. sound buttons
	private void SpecialSettings()
	{
		ui_m.SetUpSoundButtons();
		// Sound buttons and the ad helper read the stored language themselves, so they must be
		// told after it is saved.
		staticTapjoyAdsHelper.SetLanguage();
	}
}
