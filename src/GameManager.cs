using UnityEngine;

/// <summary>
/// The tap mode's power-up objects, and the shared ends of a brain: a point, or the game over.
/// </summary>
public class GameManager : MonoBehaviour
{
	public GameObject bomb;
	public GameObject slowmotion;
	public GameObject bigbrains;

	public void AddScore()
	{
		ScoreScript.AddPoint(1);
	}

	public void GameOver()
	{
		CollectorScript.collectorReference.GameOver();
	}
}
