/*
 * Drives a platform stone from the player's and main camera's positions. It toggles its collider
 * by the player's height and swaps rock and jelly visuals while the player's shield is up. It
 * destroys itself when it falls below the camera or when the shielded player hits it, and it moves
 * spring-tagged stones side to side.
 */
using UnityEngine;

public class CargoScript : MonoBehaviour {
	GameObject player;
	public GameObject springStone;

	public float movingSpeed = 0.5f;
	bool left;
	bool right;

	public GameObject jelly;
	public GameObject rock;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("player");
	}

	void FixedUpdate(){


		if (PlayerController.isShield && (rock != null)) {
						rock.SetActive (false);
						jelly.SetActive (true);
				}
		if (!PlayerController.isShield && (rock != null)) {
			rock.SetActive (true);
			jelly.SetActive(false);
		}


	}
	// Update is called once per frame
	void Update () {
		player = GameObject.FindWithTag ("player");
		// The collider goes off at or below 0.5 above this object and on above 0.9; in between, it
		// keeps its last state.
		if (player.transform.position.y <= gameObject.transform.position.y + .5f) {
				gameObject.GetComponent<Collider>().enabled = false;
				

		}
		if (player.transform.position.y > gameObject.transform.position.y + .9f) {
						gameObject.GetComponent<Collider>().enabled = true;
						
				}
		if (transform.position.y < Camera.main.transform.position.y - 5.2f) {
		
						GetComponent<Collider>().isTrigger = true;
				} else {
						GetComponent<Collider>().isTrigger = false;
				}

	
		if (gameObject.tag == "spring") {
						if (transform.position.y < Camera.main.transform.position.y - 5f) {
								Destroy (gameObject);
						}
				}
		if (gameObject.tag == "generalStone") {
			if (transform.position.y < Camera.main.transform.position.y - 5f) {
				Destroy (gameObject);
			}
		}
		if (gameObject.tag == "scorpionStone") {
			if (transform.position.y < Camera.main.transform.position.y - 5f) {
				Destroy (gameObject);
			}
		}

		if (gameObject.tag == "spring") {
			if (transform.position.x >= 1.75f) {
				movingSpeed = -0.5f;

			} else if (transform.position.x <= -3.2f) {
				movingSpeed = 0.5f;
			}

			// Speed flips at the x bounds, so a spring moves 0.5 units per second between -3.2 and
			// 1.75.
			transform.position = new Vector3 (transform.position.x + movingSpeed * Time.deltaTime, transform.position.y, transform.position.z);
				}




	}

	void OnCollisionEnter(Collision other){
			if (other.gameObject==player && PlayerController.isShield) {

				Destroy (gameObject);
			}
		}
}
