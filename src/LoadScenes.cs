/*
 * Plays the button sound, then loads the scene named sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScenes : MonoBehaviour
{
	public void LoadScene(string sceneName)
	{
		staticSoundScript.PlayButtonSound();
		SceneManager.LoadScene(sceneName);
	}
}
