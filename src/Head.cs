/*
 * A player's head holds at most one BaseStuff in its mouth through fixedJoint, and throws it on S
 * for Left or DownArrow for Right. BaseStuff calls OnGetStuff and sets up the joint on contact;
 * ThrowStuff frees the joint and calls LetGo. The FrameAnimation fields cycle face sprites and are
 * driven by GameController's per-frame event, not by Unity.
 */
using UnityEngine;

public class Head : MonoBehaviour {

	public PlayerFlag playerFlag;
	SpriteRenderer spriteRender = null;
	[Header("游戏状态表情")]
	public FrameAnimation stateFacesAnimation;
	[Header("胜利表情")]
	public FrameAnimation victoryFacesAnimation;

	[Header("嘴里叼着东西")]
	public BaseStuff stuff = null;
	public FixedJoint2D fixedJoint;

	[Header("着火火焰")]
	public GameObject[] catchedFires;
	public AudioSource getStuffSound;
	public AudioSource throwObjectSound;

	void Awake() {
		spriteRender = GetComponent<SpriteRenderer>();
	}

	void Start() {
		stateFacesAnimation.StartAnimation();
	}

	void Update() {
		if(playerFlag == PlayerFlag.Left) {
			if (Input.GetKeyDown(KeyCode.S)) {
				ThrowStuff();
			}
		}
		else if(playerFlag == PlayerFlag.Right) {
			if (Input.GetKeyDown(KeyCode.DownArrow)) {
				ThrowStuff();
			}
		}
	}

	/// <summary>
	/// Unsubscribing is needed because the static event would otherwise keep calling both
	/// animations after the head is gone.
	/// </summary>
	void OnDestroy() {
		stateFacesAnimation.OnDestroy();
		victoryFacesAnimation.OnDestroy();
		stateFacesAnimation = null;
		victoryFacesAnimation = null;
	}

	public void ShowVictoryFaces() {
		stateFacesAnimation.CloseAnimation();
		victoryFacesAnimation.StartAnimation();
	}

	public void ShowCatchedFires() {
		foreach(GameObject go in this.catchedFires) {
			go.SetActive(true);
		}
	}

	public void OnGetStuff(BaseStuff sf) {
		this.stuff = sf;
		this.getStuffSound.Play();
	}

	private void ThrowStuff() {
		if(this.stuff != null) {
			fixedJoint.connectedBody = null;
			fixedJoint.enabled = false;
			this.stuff.LetGo();
			this.stuff = null;		
			this.throwObjectSound.Play();
		}
	}
}

/// <summary>
/// Cycles victoryFaces on spriteRender every changeInterval seconds while started; the constructor
/// subscribes it to GameController.onSystemUpdate.
/// </summary>
[System.Serializable]
public class FrameAnimation {
	
	public float changeInterval = 0.5f;
	public Sprite[] victoryFaces;
	public SpriteRenderer spriteRender;
	bool startChange = false;
	int vIndex = 0;
	float changeTime = 0;

	public FrameAnimation() {
		GameController.onSystemUpdate += CheckShowVictoryFace;
	}

	~FrameAnimation() {
		GameController.onSystemUpdate -= CheckShowVictoryFace;
	}

	public void StartAnimation() {
		startChange = true;
	}

	public void CloseAnimation() {
		startChange = false;
	}

	public void OnDestroy () {
		GameController.onSystemUpdate -= CheckShowVictoryFace;
	}

	void CheckShowVictoryFace(float deltaTime) {
		if(startChange) {
			this.changeTime += deltaTime;
			// With interval 0.5 and 0.2 s frames, the third tick (0.6) advances; the 0.1 left over
			// is dropped when changeTime resets to 0.
			if(changeTime > changeInterval) {
				changeTime = 0;
				vIndex ++;
				if( vIndex >= victoryFaces.Length ) {
					vIndex = 0;
				}
				spriteRender.sprite = this.victoryFaces[vIndex];
			}
		}	
	}
}
