using UnityEngine;

public class TranslatorParent : MonoBehaviour 
{
	private string language;
	private Translator[] allTs;
	public LanguageButton usedLB;

	/// <summary>
	/// Runs in Awake so a language is stored before any LanguageButton.Start compares against it.
	/// </summary>
	private void Awake()
	{
		if(PlayerPrefs.GetString("language","") == "")
		{
			SetLanguageToDeviceLanguage();
		}

		//get all Translator children
		allTs = GetComponentsInChildren<Translator>(true);
		SetLanguage();
	}
	
	public void SetLanguage()
	{
		//get current language
		language = PlayerPrefs.GetString("language");

		//call everyTranslator to change their Language
		foreach(Translator t in allTs)
		{
			t.SetLanguage(language);
		}
	}

	/// <summary>
	/// Only German and Italian devices get their own language; every other system language maps to
	/// "english".
	/// </summary>
	private void SetLanguageToDeviceLanguage()
	{
		//if native language avalible set language to native language otherwise to english
		switch(Application.systemLanguage)
		{
			case SystemLanguage.German:
				PlayerPrefs.SetString("language", "deutsch");
				break;

			case SystemLanguage.Italian:
				PlayerPrefs.SetString("language", "italiano");
				break;

			default:
				PlayerPrefs.SetString("language", "english");
				break;
		}
	}
}
