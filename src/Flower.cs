/*
 * Flower that removes itself when the fire calls SetCatchFire.
 */
using UnityEngine;

public class Flower : MonoBehaviour {
	public void SetCatchFire() {
		Destroy(gameObject);
	}
}
