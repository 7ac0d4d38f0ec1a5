/*
 * Spawns random hazard prefabs in endless waves above the main camera and shows a score in a text
 * label. Start zeroes the score, draws it and starts SpawnWaves; Update recounts
 * generalStone-tagged objects each frame, and the coroutine skips a spawn once that count passes
 * ten.
 */
using UnityEngine;
using System;
using System.Collections;


public class BonusGenerator : MonoBehaviour {


		public GameObject[] hazards;
		public Vector3 spawnValues;
		public int hazardCount;
		public float spawnWait;
		public float startWait;
		public float waveWait;
		public GUIText scoreText;

		private GameObject[] noOfStones;
		private int no_ofObjects;




		/// <summary>
		/// Static, so every instance shares one score, and Start sets it back to zero.
		/// </summary>
		public static int score;
		

		void Start ()
		{
				score = 0;
				UpdateScore ();
				StartCoroutine (SpawnWaves ());
		}

		void Update(){
			noOfStones = GameObject.FindGameObjectsWithTag ("generalStone");
			no_ofObjects = noOfStones.Length;

		}

		IEnumerator SpawnWaves ()
		{

				yield return new WaitForSeconds (startWait);

				while (true) {

						for (int i = 0; i < hazardCount; i++) {
								
								GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];
								// Y is centred ten units above the camera: with camera y 0 and
								// spawnValues.y 2, it falls between 8 and 12.
								Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range (-spawnValues.x, spawnValues.x), UnityEngine.Random.Range(Camera.main.transform.position.y+10-spawnValues.y,  spawnValues.y+Camera.main.transform.position.y+10), transform.position.z);
								Quaternion spawnRotation = Quaternion.identity;
								if(no_ofObjects<=10)
								{
									Instantiate (hazard, spawnPosition, spawnRotation);
								}
				yield return new WaitForSeconds(UnityEngine.Random.Range(spawnWait, spawnWait + 8));
								
						}
						yield return new WaitForSeconds (waveWait);
				
				}

		}

		public void AddScore (int newScoreValue)
		{
				score += newScoreValue;
				UpdateScore ();
		}

		void UpdateScore ()
		{
				scoreText.text = "Score: " + score;
		}

		
}
