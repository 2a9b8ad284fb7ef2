/*
 * Tween for a RectTransform's anchoredPosition; the Vector2 ends go through Vector3.Lerp and are
 * converted back.
 */
using UnityEngine;

public class TUIPosition : TBase {
	
	public Vector2 from;
	public Vector2 to;

	RectTransform rectTransform;

	protected override void SetTrans (float percent)
	{
		if(rectTransform == null) {
			this.rectTransform = transform.GetComponent<RectTransform>();
		}
		rectTransform.anchoredPosition = Vector3.Lerp(from , to , animationCurve.Evaluate(percent));
	}
}
