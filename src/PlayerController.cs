/*
 * Holds only a static isShield flag, shared by every player; the tests clear it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static bool isShield;
}
