using UnityEngine;

/// <summary>
/// Spawns the brains of the tap mode and the menu from the pool at the top edge, every
/// minSpawnTime to maxSpawnTime seconds while the game is not over.
/// </summary>
public class BrainCreatorScript : MonoBehaviour
{
	public GameManager gm;
	public SimpleObjectPool sop;
	//slow motion factor for a brain's velocity
	public float stdMultiplier = 0.5f;
	//fall speed in world units a second
	public float speed = 3;
	public float minSpawnTime = 0.5f;
	public float maxSpawnTime = 1.5f;
	private float nextSpawnTime;
	private SpriteRenderer sr;

	// Only a scene with a collector has a game that can be over, so menu brains keep falling.
	public bool gameOver
	{
		get { return CollectorScript.gameOver && CollectorScript.collectorReference != null; }
	}

	void Start()
	{
		sr = sop.prefab.GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (Time.time >= nextSpawnTime && !gameOver)
		{
			BrainScriptOne brain = sop.GetObject().GetComponent<BrainScriptOne>();
			brain.bcs = this;
			brain.SetUp();
			nextSpawnTime = Time.time + Random.Range(minSpawnTime, maxSpawnTime);
		}
	}

	// as CircleScript picks it, so the whole brain stays on the screen
	public Vector3 randomXPos()
	{
		float x = Random.Range(Extensions.ToScreenSizeX(0.1f, sr, 0.5f), Extensions.ToScreenSizeX(0.9f, sr, -0.5f));
		return new Vector3(x, Extensions.ToScreenSizeY(1f, sr, 0.5f), 0);
	}

	public float getSpeed()
	{
		return speed;
	}
}
