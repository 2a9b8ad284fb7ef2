/*
 * Ground body whose collision handler takes no action.
 */
using UnityEngine;

public class Ground : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D coll) {

	}
}
