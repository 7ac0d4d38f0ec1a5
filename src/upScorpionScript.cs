/*
 * On any collision, this adds 100 to the static enemy score, shows the score particle, crossfades
 * to the death animation and flags the scorpion as dead. Two seconds later it destroys the object
 * named Scorpion. Start resets this static state and hides the particle.
 */
using UnityEngine;

public class upScorpionScript : MonoBehaviour {

	private  GameObject scorpion;
	public GameObject prticle;
	public static bool isScorpionDead;
	string[] animationNames = {"scorpion_death","scorpion_walk"};
	public Animation scorpion_anim;
	public static int enemScore;
	// Use this for initialization
	void Start () {

		enemScore = 0;
		scorpion = GameObject.Find ("Scorpion");
		isScorpionDead = false;
		prticle = GameObject.FindWithTag ("scoreParticle");
		prticle.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter( Collision col){
		enemScore += 100;
		prticle.SetActive (true);
		scorpion_anim.CrossFade(animationNames[0],0.2f,PlayMode.StopAll);
		isScorpionDead = true;
		Invoke ("destruction", 2.0f);
		
	}
	void destruction(){
		UnityEngine.Object.Destroy (scorpion);
			
	}
}
