/*
 * Tween that blends local position, rotation and scale between two reference Transforms, Slerping
 * the rotation. The references are read again at every step, so the tween follows them while they
 * move.
 */
using UnityEngine;

public class TTransform : TBase {
	
	public Transform from;
	public Transform to;
	
	Vector3 fromPos;
	Vector3 toPos;
	
	Quaternion fromRot;
	Quaternion toRot;
	
	Vector3 fromScale;
	Vector3 toScale;
	
	protected override void SetTrans (float percent)
	{
		fromPos = from.localPosition;
		toPos = to.localPosition;
		transform.localPosition = Vector3.Lerp(fromPos , toPos , animationCurve.Evaluate(percent));
		
		fromRot = from.localRotation;
		toRot = to.localRotation;
		transform.localRotation = Quaternion.Slerp(fromRot , toRot , animationCurve.Evaluate(percent));
		
		fromScale = from.localScale;
		toScale = to.localScale;
		transform.localScale = Vector3.Lerp(fromScale , toScale , animationCurve.Evaluate(percent));
	}
}
