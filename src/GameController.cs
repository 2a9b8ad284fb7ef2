/*
 * Scene hub: Awake publishes itself as instance, Update sends the frame delta to onSystemUpdate
 * subscribers such as FrameAnimation, R loads Home, and ShowVictory sets the winner's faces, plays
 * audio and shows returnText.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public delegate void OnUpdate(float deltaTime);
	public static event OnUpdate onSystemUpdate;
	public static GameController instance;
	public PlayerController leftPlayer;
	public PlayerController rightPlayer;
	public GameObject returnText;
	void Awake() {
		instance = this;
	}

	void Update () {
		if(onSystemUpdate != null) {
			onSystemUpdate(Time.deltaTime);
		}
		if(Input.GetKeyDown(KeyCode.R)) {
			Application.LoadLevel("Home");
		}
	}

	public void ShowVictory(PlayerFlag flag) {
		if(flag == PlayerFlag.Left) {
			leftPlayer.SetVictory();
		}else {
			rightPlayer.SetVictory();
		}
		GetComponent<AudioSource>().Play();
		returnText.SetActive(true);
	}
}
