/*
 * Sets its Text from one of three strings chosen by language name. German or Italian is used only
 * when that string is non-empty; otherwise English is used.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Translator : MonoBehaviour 
{
	public string germanText;
	public string englishText;
	public string italianText;
	private Text t;

	public void SetLanguage(string language)
	{
		//get text just if we need it to save performance
		if (t == null)
			t = GetComponent<Text> ();

		if(language == "deutsch" && germanText != "")
		{
			t.text = germanText;
		}
		else if(language == "italiano" && italianText != "")
		{
			t.text = italianText;
		}
		else
		{
			t.text = englishText;
		}
	}
}
