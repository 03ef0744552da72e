/*
 * Names power-ups; NONE comes first, so it is the default zero value.
 */
using UnityEngine;

public enum PowerUpType {
		NONE,
		MAGNET,
		SHIELD,
		COINDOUBLER
}
