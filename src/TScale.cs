/*
 * Scale tween without clamping: a curve value of 1.2 between scales 0 and 1 gives 1.2.
 */
using UnityEngine;

public class TScale : TBase {
	
	public Vector3 from;
	public Vector3 to = Vector3.one;
	
	//Scale can Out Range
	protected override void SetTrans (float percent)
	{
		transform.localScale = OutRangeLerp(from , to ,animationCurve.Evaluate(percent));
	}

	static Vector3 OutRangeLerp(Vector3 from, Vector3 to, float i) {
		return from + i * (to - from);
	}
}
