/*
 * On awake, hands this Text to the ad helper and shows the saved coin count, or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gemTextScript : MonoBehaviour
{
    // Use this for initialization
    Text myText;
    void Awake()
    {
        staticTapjoyAdsHelper.gemT = GetComponent<Text>();
        staticTapjoyAdsHelper.gemT.text = PlayerPrefs.GetInt("coins", 0).ToString();
    }

   
}
