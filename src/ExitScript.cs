/*
 * Escape opens the exit screen and shows an exit ad; Exit plays the button sound, then quits.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour
{
    public GameObject exitScreen;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitScreen.SetActive(true);
            staticTapjoyAdsHelper.ShowExitAd();
        }
    }

    public void Exit()
    {
        staticSoundScript.PlayButtonSound();
        Application.Quit();
    }
}
