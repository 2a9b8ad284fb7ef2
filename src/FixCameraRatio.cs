/*
 * Letterboxes or pillarboxes the camera every frame to a centred 16:9 viewport. Example: at
 * 1600x1200 the height becomes 900, a fraction of 0.75, so the rect's y is 0.125.
 */
using UnityEngine;

public class FixCameraRatio : MonoBehaviour {

	public Camera camra;

	void Start () {
		UpdateCameraViewport();
	}

	private void UpdateCameraViewport() {
		float width = Screen.width;
		float height = Screen.height;
		float aspectRatio = width / height;
		if (aspectRatio <= (16.0f / 9.0f)) {
			float finalHeight = (width / 16.0f) * 9.0f;
			float fixedHeight = finalHeight / height;
			camra.rect = new Rect(0f, (1.0f-fixedHeight)/2.0f, 1.0f, fixedHeight);
		}else {
			float finalWidth = (height / 9.0f) * 16.0f;
			float fixedWidth = finalWidth / width;
			camra.rect = new Rect((1.0f-fixedWidth)/2.0f, 0f, fixedWidth, 1.0f);
		}
	}
	void Update() {
		UpdateCameraViewport();
	}
}
