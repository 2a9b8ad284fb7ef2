/*
 * Tween for a RectTransform's sizeDelta; the cast is done once, on first use.
 */
using UnityEngine;

public class TSize : TBase {
	
	public Vector2 from;
	public Vector2 to;
	
	RectTransform rectTransform = null;
	
	protected override void SetTrans (float percent)
	{
		if(rectTransform == null) {
			this.rectTransform = transform as RectTransform;
		}
		rectTransform.sizeDelta = Vector2.Lerp(from , to ,animationCurve.Evaluate(percent));
	}
}
