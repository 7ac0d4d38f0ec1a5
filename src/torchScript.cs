using UnityEngine;

public class torchScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void FixedUpdate () {
			// Removes torches more than 10 units below the camera to keep the tagged count low.
			if (transform.position.y < (Camera.main.transform.position.y-10f)) {
				Destroy (gameObject);
		
				
		}
	}
}
