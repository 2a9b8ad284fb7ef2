/*
 * BaseStuff variant: hitting any player joins it to that body, placed two units along the player's
 * up axis; Ground destroys it.
 */
using UnityEngine;

public class PotStuff : BaseStuff {

	protected override void OnCollisionEnter2D(Collision2D coll) {
		PlayerController player = coll.gameObject.GetComponentInParent<PlayerController> ();
		if (player != null) {
			GetComponent<Collider2D>().isTrigger = true;
			this.fixedJoint.connectedBody = player.GetComponent<Rigidbody2D> ();
			this.fixedJoint.enabled=true;
			transform.position = player.transform.position + player.transform.up * 2f;
		}else if(coll.gameObject.tag == "Ground") {
			Destroy(gameObject);
		}
	}

}
