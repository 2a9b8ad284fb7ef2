/*
 * Moves one player: A/D or the Left/Right arrows push the body sideways and set the hinge motor's
 * speed toward that side, and CheckCloseMotor turns useMotor off about 0.3 s later. Victory and
 * death are passed on to the Head.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public PlayerFlag playerFlag;
	public Rigidbody2D rigBody;
	public Head head;

	public float forceMulti = 10;
	public HingeJoint2D hingeJoint2d;

	bool motorWaitToClose = false;
	float timeD = 0;

	float motorSpeed = 500;

	void Update () {
		CheckCloseMotor();
		CheckInput();
	}

	void CheckCloseMotor() {
		if(motorWaitToClose) {
			timeD += Time.deltaTime;
			// timeD is not reset by a new press, so the motor is switched off 0.3 s after the
			// first press of a burst.
			if(timeD > 0.3f) {
				hingeJoint2d.useMotor = false;
				motorWaitToClose = false;
				timeD = 0;
			}
		}
	}

	void CheckInput() {
		if(playerFlag == PlayerFlag.Right) {
			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				AddForceToRight (false);
			}
			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				AddForceToRight (true);
			}
		}else if(playerFlag == PlayerFlag.Left) {
			if (Input.GetKeyDown (KeyCode.A)) {
				AddForceToRight (false);
			}
			if (Input.GetKeyDown (KeyCode.D)) {
				AddForceToRight (true);
			}
		}
	}

	public void SetVictory() {
		this.head.ShowVictoryFaces();
	}

	public void OnCatchFireAndDead() {
		this.head.ShowCatchedFires();
		print("Dead");
	}

	void AddForceToRight(bool r) {
		Vector2 direction = r ? Vector2.right : Vector2.left;
		this.rigBody.AddForce(direction * forceMulti);
		// JointMotor2D is a struct, so it is copied, changed and assigned back.
		JointMotor2D motor = hingeJoint2d.motor;
		motor.motorSpeed = r ? motorSpeed : -motorSpeed;
		hingeJoint2d.motor = motor;
		motorWaitToClose = true;
	}
}
