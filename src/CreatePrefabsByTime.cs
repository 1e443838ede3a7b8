/*
 * Spawns a random prefab from allPrefabs after each random wait between LevelScript's spawn times,
 * and stops once CollectorScript reports game over. Each prefab gets its own SimpleObjectPool
 * component, and each spawned object gets a PrefabScript if it lacks one.
 */
using UnityEngine;

public class CreatePrefabsByTime : MonoBehaviour
{
	private float minSpawnTime;
	private float maxSpawnTime;
	private float startDelay;
	public GameObject[] allPrefabs;
	private SimpleObjectPool[] allPools;
	private float startTime;
	private float waitTime;
	private bool started;
	private int arraySize;

	// Use this for initialization
	private void Start () 
	{
		// Order matters: arraySize must be set before the pools are sized, and the pools must
		// exist before the first clone.
		SetStartVariables ();
		SetUpPooling ();
		CreateClone ();
	}

	private void SetStartVariables()
	{
		arraySize = allPrefabs.Length;
		minSpawnTime = LevelScript.brainMinSpawnTime;
		maxSpawnTime = LevelScript.brainMaxSpawnTime;
	}

	private void SetUpPooling()
	{
		if(allPools == null)
		{
			System.Array.Resize(ref allPools, arraySize);

			for(int i = 0; i < allPrefabs.Length; i++)
			{
				allPools[i] = gameObject.AddComponent<SimpleObjectPool>();
				allPools[i].prefab = allPrefabs[i];
			}
		}
	}

	// Update is called once per frame
	private void Update () 
	{
		if(Time.time - startTime >= waitTime && started && !CollectorScript.gameOver)
		{
			CreateClone ();
		}
	}

	private void ResetValues()
	{
		started = true;
		waitTime = Random.Range(minSpawnTime, maxSpawnTime);
		startTime = Time.time;	
	}

	public void CreateClone()
	{
		// The integer Random.Range excludes its maximum, so i runs from 0 to arraySize - 1.
		int i = Random.Range(0,arraySize);
		GameObject g = allPools[i].GetObject();

		if(g.GetComponent<PrefabScript>() == null)
			g.AddComponent<PrefabScript>();
		
		ResetValues();
	}
}
