/*
 * A falling pickup: gravity switches on one second after spawn, hitting a player's Head attaches
 * it through the Head's FixedJoint2D as a trigger, hitting Ground destroys it, and LetGo makes it
 * solid again half a second after release.
 */
using UnityEngine;

public class BaseStuff : MonoBehaviour {

	public FixedJoint2D fixedJoint;
	protected bool alreadyAttached = false;

	public float fuelCount = 10f;

	void Start() {
		Invoke("StartDrop", 1f);
	}

	void StartDrop() {
		gameObject.GetComponent<Rigidbody2D>().gravityScale = 1.0f;
	}

	public void LetGo() {
		Invoke("InvokeStop", 0.5f);
	}

	void InvokeStop() {
		GetComponent<Collider2D>().isTrigger = false;
	}

	protected virtual void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player" && !this.alreadyAttached) {
			Head h = coll.collider.GetComponent<Head> ();
			// Only a Head with nothing in its mouth takes the item, and alreadyAttached stops it
			// attaching a second time.
			if (h != null && h.stuff == null) {
				h.OnGetStuff (this);
				this.alreadyAttached = true;
				h.fixedJoint.connectedBody = gameObject.GetComponent<Rigidbody2D> ();
				h.fixedJoint.enabled = true;
				GetComponent<Collider2D> ().isTrigger = true;
			}
		}else if(coll.gameObject.tag == "Ground") {
			Destroy(gameObject);
		}
	}
}
