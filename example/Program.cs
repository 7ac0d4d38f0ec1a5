// Plays the part of the game's scene: builds the objects the scripts expect, then plays frames
// on the stand-in engine while the player and camera climb, until the quit button is clicked.
using System;
using UnityEngine;

GameObject Prefab (string tag, params Type[] components) {
	var prefab = new GameObject(tag, components) { tag = tag };
	prefab.SetActive(false);
	return prefab;
}

// Counts only active objects with that tag, so the inactive prefabs are left out.
int Count (string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

// Tagged MainCamera so Camera.main finds it; it starts at y 20 and rises each frame.
var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
camera.transform.position = new Vector3(0, 20, 0);
var player = new GameObject("Player", typeof(PlayerController)) { tag = "player" };
new GameObject("Score Particle") { tag = "scoreParticle" };
var scorpion = new GameObject("Scorpion", typeof(Collider), typeof(Animation), typeof(upScorpionScript));
scorpion.GetComponent<upScorpionScript>().scorpion_anim = scorpion.GetComponent<Animation>();

var bonus = new GameObject("Bonus Generator", typeof(BonusGenerator), typeof(GUIText)).GetComponent<BonusGenerator>();
bonus.scoreText = bonus.GetComponent<GUIText>();
bonus.hazards = new[] { Prefab("generalStone", typeof(Collider), typeof(CargoScript)), Prefab("spring", typeof(Collider), typeof(CargoScript)) };
bonus.spawnValues = new Vector3(3, 2, 0);
bonus.hazardCount = 4;
bonus.spawnWait = 0.2f;
bonus.startWait = 1;
bonus.waveWait = 1;

var torches = new GameObject("Torch Generator", typeof(torchGenerator)).GetComponent<torchGenerator>();
torches.hazards = new[] { Prefab("leftTorch", typeof(torchScript)), Prefab("rightTorch", typeof(torchScript)) };
torches.spawnValues = new Vector3(4, 0, 1);
torches.hazardCount = 2;
torches.spawnWait = 0.5f;
torches.startWait = 0.5f;
torches.waveWait = 1;

new GameObject("Ads", typeof(ZaldadexAdsScript));
var quit = new GameObject("Quit Button", typeof(QuitButton));

// Each pass is one 0.02 s frame, so 50 frames make a second; the loop stops once hasQuit is true.
for (int frame = 1; !Application.hasQuit; frame++) {
	Engine.Frame(0.02f);
	// Input and a following camera would climb; here both rise 3 units a second.
	camera.transform.position = new Vector3(0, camera.transform.position.y + 0.06f, 0);
	player.transform.position = new Vector3(0, camera.transform.position.y - 2, 0);
	// At frame 250, five seconds in, the touch is sent by hand, as the engine has no physics to
	// find it.
	if (frame == 250)
		scorpion.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
	// Every 50th frame, once per second of play, prints the active counts, the score text and the
	// ads state.
	if (frame % 50 == 0)
		Console.WriteLine($"t={frame / 50}s generalStone={Count("generalStone")} spring={Count("spring")} leftTorch={Count("leftTorch")} rightTorch={Count("rightTorch")} {bonus.scoreText.text} enemScore={upScorpionScript.enemScore} scorpion={GameObject.Find("Scorpion") != null} ads={AdsManager.SharedObject().initialized}");
	// Frame 1500 is 30 seconds in; the loop runs until this click has made hasQuit true.
	if (frame == 1500)
		quit.SendMessage("OnClick");
}
