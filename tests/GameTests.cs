using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene with a camera at y 20 and a player.
public class GameTests {
	GameObject player;

	public GameTests () {
		Engine.Reset();
		Place(new GameObject("camera", typeof(Camera)) { tag = "MainCamera" }, 0, 20);
		player = new GameObject("player", typeof(PlayerController)) { tag = "player" };
		// isShield is static and outlives each test, so it is cleared here.
		PlayerController.isShield = false;
	}

	static GameObject Place (GameObject o, float x, float y, float z = 0) {
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Prefab (string name, string tag) {
		var prefab = new GameObject(name) { tag = tag };
		prefab.SetActive(false);
		return prefab;
	}

	static GameObject Platform (string tag, float x, float y) {
		return Place(new GameObject(tag, typeof(Collider), typeof(CargoScript)) { tag = tag }, x, y);
	}

	/// <summary>
	/// Runs seconds / 0.05 frames, rounded, so Play(1.9f) is 38 frames and Play(0.2f) is 4;
	/// rounding keeps float error from adding or dropping a frame.
	/// </summary>
	static void Play (float seconds) {
		for (int i = 0; i < Math.Round(seconds / 0.05f); i++)
			Engine.Frame(0.05f);
	}

	static BonusGenerator Generator (params GameObject[] hazards) {
		var generator = Place(new GameObject("generator", typeof(BonusGenerator), typeof(GUIText)), 0, 0, 4).GetComponent<BonusGenerator>();
		generator.hazards = hazards;
		generator.scoreText = generator.GetComponent<GUIText>();
		return generator;
	}

	static torchGenerator Torches (params GameObject[] hazards) {
		var torches = new GameObject("torches", typeof(torchGenerator)).GetComponent<torchGenerator>();
		torches.hazards = hazards;
		torches.spawnValues = new Vector3(3, 0, 1);
		torches.hazardCount = 1;
		return torches;
	}

	[Fact]
	public void StonesComeInWavesAboveTheCamera () {
		// Tagged spring, so the cap on generalStone stays out of the way.
		var generator = Generator(Prefab("a", "spring"), Prefab("b", "spring"));
		generator.spawnValues = new Vector3(2, 3, 0);
		generator.hazardCount = 3;
		generator.spawnWait = 1;
		generator.startWait = 2;
		generator.waveWait = 20;
		var times = new List<float>();
		while (times.Count < 30) {
			Engine.Frame(0.05f);
			if (GameObject.FindGameObjectsWithTag("spring").Length > times.Count)
				times.Add(Time.time);
		}
		Assert.InRange(times[0], 2f, 2.2f);
		for (int i = 1; i < times.Count; i++)
			Assert.InRange(times[i] - times[i - 1], i % 3 == 0 ? 20.9f : 0.9f, i % 3 == 0 ? 29.1f : 9.1f);
		var stones = GameObject.FindGameObjectsWithTag("spring");
		// Every copy must lie within spawnValues (2, 3) of x 0 and y 30 at the generator's z of 4;
		// copies keep their prefab's name, so the next line shows both prefabs were used.
		Assert.All(stones, s => Assert.True(Math.Abs(s.transform.position.x) <= 2 && Math.Abs(s.transform.position.y - 30) <= 3 && s.transform.position.z == 4));
		Assert.Equal(new[] { "a", "b" }, stones.Select(s => s.name).Distinct().OrderBy(n => n));
	}

	[Fact]
	public void NoStoneIsAddedWhileMoreThanTenExist () {
		// Eleven existing stones, more than ten, must block every spawn for 20 s; once one is
		// destroyed ten remain, one new stone may come, and the count must stop at 11 again.
		Generator(Prefab("stone", "generalStone")).hazardCount = 1;
		for (int i = 0; i < 11; i++)
			new GameObject("stone") { tag = "generalStone" };
		Play(20);
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("generalStone").Length);
		// Find skips the inactive prefab, also named stone, so an active stone is destroyed.
		UnityEngine.Object.Destroy(GameObject.Find("stone"));
		Play(20);
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("generalStone").Length);
	}

	[Fact]
	public void ScoreIsShownFromStartAndAfterEachAdd () {
		var generator = Generator();
		generator.startWait = 99;
		Engine.Frame(0.05f);
		Assert.Equal("Score: 0", generator.scoreText.text);
		generator.AddScore(30);
		generator.AddScore(12);
		Assert.Equal("Score: 42", generator.scoreText.text);
	}

	[Fact]
	public void PlatformFollowsThePlayerAndTheCamera () {
		var platform = Platform("Untagged", 0, 20);
		var collider = platform.GetComponent<Collider>();
		// The collider must stay off up to 20.7, turn on at 21, one unit above the platform, stay
		// on back down at 20.7 and be off at 20.5, so the order of the pairs matters.
		foreach (var (y, enabled) in new[] { (20.5f, false), (20.7f, false), (21f, true), (20.7f, true), (20.5f, false) }) {
			Place(player, 0, y);
			Engine.Frame(0.05f);
			Assert.Equal(enabled, collider.enabled);
		}
		// With the camera at 20, a platform at 14.7 must be a trigger and one at 14.9 must not.
		foreach (var (y, trigger) in new[] { (14.7f, true), (14.9f, false) }) {
			Place(platform, 0, y);
			Engine.Frame(0.05f);
			Assert.Equal(trigger, collider.isTrigger);
		}
		// For these three tags the cut must lie between 4.9 and 5.1 units below the camera.
		foreach (var tag in new[] { "spring", "generalStone", "scorpionStone" }) {
			var low = Platform(tag, 0, 14.9f);
			var high = Platform(tag, 0, 15.1f);
			Engine.Frame(0.05f);
			Assert.False(low.activeInHierarchy);
			Assert.True(high.activeInHierarchy);
		}
	}

	[Fact]
	public void SpringSwaysBetweenItsTurningPoints () {
		// After 20 frames the right spring must end 0.1 to 0.25 left of its start, and the left
		// one, given movingSpeed -0.5, 0.2 to 0.35 right of its start.
		var right = Platform("spring", 1.6f, 20);
		var left = Platform("spring", -3.1f, 20);
		left.GetComponent<CargoScript>().movingSpeed = -0.5f;
		Play(1);
		Assert.InRange(right.transform.position.x, 1.35f, 1.5f);
		Assert.InRange(left.transform.position.x, -2.9f, -2.75f);
	}

	[Fact]
	public void ShieldShowsJellyAndBreaksPlatformsOnContact () {
		var platform = Platform("Untagged", 0, 20);
		var cargo = platform.GetComponent<CargoScript>();
		cargo.rock = new GameObject("rock");
		cargo.jelly = new GameObject("jelly");
		// With no rock set, this platform's jelly must stay shown whether or not the shield is on.
		var bareJelly = Platform("Untagged", 0, 20).GetComponent<CargoScript>().jelly = new GameObject("bare jelly");
		Engine.Frame(0.05f);
		Assert.True(cargo.rock.activeSelf && !cargo.jelly.activeSelf && bareJelly.activeSelf);
		platform.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
		Assert.True(platform.activeInHierarchy);
		PlayerController.isShield = true;
		Engine.Frame(0.05f);
		Assert.True(!cargo.rock.activeSelf && cargo.jelly.activeSelf && bareJelly.activeSelf);
		platform.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
		Assert.False(platform.activeInHierarchy);
	}

	[Fact]
	public void TorchesClimbOnBothWalls () {
		// Find skips the inactive prefab, so a null result means no copy of the Untagged prefab
		// was placed.
		Torches(Prefab("left", "leftTorch"), Prefab("right", "rightTorch"), Prefab("other", "Untagged"));
		var placed = new List<GameObject>();
		for (int i = 0; i < 200; i++) {
			Engine.Frame(0.05f);
			placed.AddRange(GameObject.FindGameObjectsWithTag("leftTorch").Concat(GameObject.FindGameObjectsWithTag("rightTorch")).Except(placed));
		}
		Assert.Equal(4, placed.Count);
		Assert.Null(GameObject.Find("other"));
		for (int i = 1; i < placed.Count; i++)
			Assert.True(placed[i].transform.position.y > placed[i - 1].transform.position.y);
		Assert.All(placed, t => {
			bool left = t.tag == "leftTorch";
			// Left torches must sit at x -3 facing 0 degrees and right ones at x 3 turned 180,
			// both at the z of 1 from spawnValues.
			Assert.Equal((left ? -3f : 3f, 1f, left ? 0f : 180f), (t.transform.position.x, t.transform.position.z, t.transform.rotation.eulerAngles.y));
		});
	}

	[Fact]
	public void TorchCapsCountTorchesOnBothWalls () {
		// With one rightTorch already present, just one leftTorch may appear in 5 s; below, three
		// existing leftTorches likewise allow just one rightTorch.
		Torches(Prefab("left", "leftTorch"));
		new GameObject("existing") { tag = "rightTorch" };
		Play(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("leftTorch"));
		// Reset clears the scene and clock mid-test, so the second half runs without the
		// constructor's camera and player.
		Engine.Reset();
		Torches(Prefab("right", "rightTorch"));
		for (int i = 0; i < 3; i++)
			new GameObject("existing") { tag = "leftTorch" };
		Play(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("rightTorch"));
	}

	[Fact]
	public void TorchFarBelowTheCameraIsRemoved () {
		// The camera is at y 20, so the torch at 9.9 is just over 10 below and must go, while the
		// one at 10.1 stays.
		var low = Place(new GameObject("low", typeof(torchScript)), -3, 9.9f);
		var high = Place(new GameObject("high", typeof(torchScript)), 3, 10.1f);
		Engine.Frame(0.05f);
		Assert.False(low.activeInHierarchy);
		Assert.True(high.activeInHierarchy);
	}

	[Fact]
	public void StompedScorpionScoresDiesAndIsRemovedTwoSecondsLater () {
		var particle = new GameObject("particle") { tag = "scoreParticle" };
		var scorpion = new GameObject("Scorpion", typeof(Collider), typeof(Animation), typeof(upScorpionScript));
		var animation = scorpion.GetComponent<upScorpionScript>().scorpion_anim = scorpion.GetComponent<Animation>();
		Engine.Frame(0.05f);
		Assert.False(particle.activeSelf);
		// enemScore and isScorpionDead are static and the constructor does not reset them; no
		// other test stomps a scorpion, so 100 comes from this stomp alone.
		scorpion.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
		Assert.Equal(100, upScorpionScript.enemScore);
		Assert.True(particle.activeSelf && upScorpionScript.isScorpionDead && animation.IsPlaying("scorpion_death"));
		// 38 frames here and 4 more below mean the scorpion must be removed between 1.9 s and 2.1
		// s after the stomp.
		Play(1.9f);
		Assert.NotNull(GameObject.Find("Scorpion"));
		Play(0.2f);
		Assert.Null(GameObject.Find("Scorpion"));
	}

	[Fact]
	public void QuitButtonEndsTheGame () {
		var button = new GameObject("quit", typeof(QuitButton));
		Engine.Frame(0.05f);
		button.SendMessage("OnClick");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void AdsAreSetUpOnAwake () {
		new GameObject("ads", typeof(ZaldadexAdsScript));
		Engine.Frame(0.05f);
		var ads = AdsManager.SharedObject();
		Assert.Equal(("ADMOB_BANNER_ID", "ADMOB_INTERSTITIAL_ID", "LEADBOLT_API_KEY", "HEYZAP_PUBLISHER_ID", true, true),
			(ads.admobBannerID, ads.admobIntertitialID, ads.LeadboltApiKey, ads.HeyzapPublisherID, ads.showBannerAtTop, ads.initialized));
	}
}
