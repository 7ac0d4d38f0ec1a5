/*
 * Endlessly spawns torches in waves at fixed left and right x positions, each placed higher than
 * the one before. Update recounts the tagged torches every frame, and the spawning coroutine reads
 * that count to cap how many exist. The static score is reset when spawning starts.
 */
using UnityEngine;
using System.Collections;

public class torchGenerator : MonoBehaviour {

	public GameObject[] hazards;
	public Vector3 spawnValues;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	/// <summary>
	/// Running height of the spawns; each spawn raises it, so the torches climb upward.
	/// </summary>
	private float y = 0.0f;
	private  GameObject[] noOf_leftTorches, noOf_rightTorches;
	public int no_ofObjects;
	public static int score;
	private GameObject torch;

	void Start () {

		score = 0;
		StartCoroutine (SpawnWaves ());

	}


	void Update(){

		noOf_leftTorches = GameObject.FindGameObjectsWithTag("leftTorch");//find gameObject with tag.
		noOf_rightTorches = GameObject.FindGameObjectsWithTag("rightTorch");
		no_ofObjects = noOf_leftTorches.Length+noOf_rightTorches.Length;


	}

	IEnumerator SpawnWaves ()
	{
		yield return new WaitForSeconds(startWait);
		while (true){
			for (int i = 0; i < hazardCount; i++)
			{
				GameObject hazard = hazards [Random.Range (0, hazards.Length)];

				// Equal range bounds fix x at -spawnValues.x. With y at 5, the height lands
				// between 20 and 25.
				Vector3 spawnPosition_left = new Vector3 ( (Random.Range (-spawnValues.x, -spawnValues.x)), (y+Random.Range (15.0f, 20.0f) ),spawnValues.z);
				Vector3 spawnPosition_right = new Vector3 ((Random.Range (spawnValues.x, spawnValues.x)), (y+Random.Range (10.0f, 17.0f)), spawnValues.z);
			
				Quaternion spawnRotation = Quaternion.identity;

				// Left torches spawn only while fewer than two torches exist; right ones spawn
				// while at most three exist.
				if (no_ofObjects <2 && hazard.tag=="leftTorch") {

					Instantiate (hazard, spawnPosition_left, spawnRotation);
				y =spawnPosition_left.y;
				}
				if(no_ofObjects<=3 && hazard.tag=="rightTorch" ){
				Instantiate (hazard, spawnPosition_right, Quaternion.Euler(new Vector3(0f,180f,0f)));
					y =spawnPosition_left.y;
				}

				yield return new WaitForSeconds(spawnWait);
				}
				yield return new WaitForSeconds(waveWait);
				}
		
	}
}
