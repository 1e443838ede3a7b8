using UnityEngine;

/// <summary>
/// A brain of the level and endless modes. A hit crushes it and sends it back to its pool, so a
/// hit brain never reaches the collector.
/// </summary>
public class BrainScript : MonoBehaviour
{
	public void Hit()
	{
		staticSoundScript.PlayCrushSound();
		GetComponent<PrefabScript>().CollectMe();
	}

	public void AddPoint()
	{
		ScoreScript.AddPoint(1);
	}
}
