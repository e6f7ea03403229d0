/*
 * Per-car flags: human marks the player's car, and Program clears isAlife on a "crash" line.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	public bool human;
	public bool isAlife = true;
}
