/*
 * The bonfire trigger burns any Stuff that enters: it adds the Stuff's fuelCount, destroys it and
 * plays a sound. A Head that enters kills that player and makes the other the winner, and a Flower
 * is told to catch fire. Pressing P adds 10 fuel by hand.
 */
using UnityEngine;

public class fire : MonoBehaviour {

	public float initFuel = 10f;
	public float fuel = 10f;
	float initScale = 1f;
	float fireScale = 1f;
	public float addScale = 0.2f;

	void Start () {
		fuel = initFuel;
		initScale = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P)) {
			this.AddFuel(10f);
		}
	}

	public void AddFuel(float addFuelCount) {
		this.fuel += addFuelCount;
		this.UpdateShape();
	}

	void UpdateShape() {
		// Size grows in whole steps of initFuel: with initFuel 10 and fuel 25 the scale is
		// initScale plus twice addScale.
		this.fireScale = initScale + addScale * ((int)(fuel / initFuel));
		Debug.Log(fireScale);
		this.transform.localScale = new Vector3(fireScale, fireScale, transform.localScale.z);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Stuff") {
			BaseStuff s = other.gameObject.GetComponent<BaseStuff>();
			AddFuel(s.fuelCount);
			Destroy(s.gameObject);
			PlaySound();
		}else if(other.GetComponent<Head>() != null) {
			PlayerController controller = other.gameObject.GetComponentInParent<PlayerController>();
			controller.OnCatchFireAndDead();
			if(controller.playerFlag == PlayerFlag.Left) {
				GameController.instance.ShowVictory(PlayerFlag.Right);
			}else {
				GameController.instance.ShowVictory(PlayerFlag.Left);
			}
		}else if(other.GetComponent<Flower>() != null) {
			other.gameObject.GetComponent<Flower>().SetCatchFire();
		}
	}

	void PlaySound() {
		GetComponent<AudioSource>().Play();
	}
}
