/*
 * Spends bomb and slow-time charges saved in PlayerPrefs. Each press lowers the count, updates its
 * label, enables the effect object and schedules DeactivateEffect. Only one effect runs at a time,
 * tracked in ActiveEffect until it is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateScript : MonoBehaviour
{
	private float slowdownDuration = 5f;
	private float explosionDuration = 1f;

	public GameObject Explosion;
	public GameObject SlowTime;
	public Text bombAmount;
	public Text slowtimeAmount;

	private GameObject ActiveEffect;
	private Color normalColor;
	public Color slowDownColor;

	void Awake ()
	{
		// -1 marks a missing key, so a new player gets 2 of each, while a saved 0 stays 0.
		if (PlayerPrefs.GetInt ("bombs", -1) == -1) 
		{
			PlayerPrefs.SetInt("bombs", 2);
		}
		if (PlayerPrefs.GetInt ("slowtimes", -1) == -1) 
		{
			PlayerPrefs.SetInt("slowtimes", 2);
		}
	}

	//wird benötigt da awake vor start aufgerufen wird
	void Start () 
	{
		bombAmount.text = PlayerPrefs.GetInt ("bombs", 0).ToString();
		slowtimeAmount.text = PlayerPrefs.GetInt ("slowtimes", 0).ToString();
		// Stored so DeactivateEffect can undo the slow-time background tint.
		normalColor = Camera.main.backgroundColor;
	}

	public void ActivateBombEffect()
	{
		PayItem ("bombs", bombAmount, Explosion, explosionDuration);
	}

	public void ActivateSlowTimeEffect()
	{
		PayItem ("slowtimes", slowtimeAmount, SlowTime, slowdownDuration);
	}

	private void PayItem(string itemName, Text text, GameObject effect, float invokeTime)
	{
		// While an effect is active, further presses do nothing, not even a sound.
		if(ActiveEffect == null)
		{
			int i = PlayerPrefs.GetInt(itemName, 0);
			if(i >= 1)
			{
				i--;
				staticSoundScript.PlayButtonSound();
				PlayerPrefs.SetInt(itemName, i);
				text.text = i.ToString();
				effect.SetActive(true);
				ActiveEffect = effect;
				if (itemName == "slowtimes") 
				{
					Camera.main.backgroundColor = slowDownColor;
				}
				if(itemName == "bombs")
				{
					staticSoundScript.PlayExplosionSound();
				}
				// Ends the effect after 1 s for a bomb or 5 s for slow time.
				Invoke ("DeactivateEffect", invokeTime);
			}
			else
			{
				staticSoundScript.PlayButtonSound();
			}
		}
	}

	private void DeactivateEffect()
	{
		ActiveEffect.SetActive (false);
		ActiveEffect = null;
		Camera.main.backgroundColor = normalColor;
	}
}
