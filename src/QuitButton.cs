/*
 * Quits the application when this object receives an OnClick message.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	void Start () {

	}

	void Update () {
	
	}
	void OnClick(){
		
		
		Application.Quit ();
		
		
	}
}
