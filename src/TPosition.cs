/*
 * Tween that moves the local position between two vectors.
 */
using UnityEngine;

public class TPosition :  TBase {
	
	public Vector3 from;
	public Vector3 to;

	protected override void SetTrans (float percent)
	{
		transform.localPosition = Vector3.Lerp(from , to , animationCurve.Evaluate(percent));
	}
}
