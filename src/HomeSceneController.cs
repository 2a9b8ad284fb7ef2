/*
 * Title scene: pressing R loads the BonFire scene.
 */
using UnityEngine;


public class HomeSceneController : MonoBehaviour {
	void Update () {
		if(Input.GetKeyDown(KeyCode.R)) {
			Application.LoadLevel("BonFire");
		}
	}
}
