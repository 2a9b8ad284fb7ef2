/*
 * Tween that turns the object about Y alone, from fromY to toY degrees, in local or world space as
 * islocal says.
 */
using UnityEngine;

public class TAdvanceRotation : TBase {
	public float fromY = 0f;
	public float toY = 45f;
	public bool islocal = false;
	protected override void SetTrans (float percent)
	{
		if(this.islocal) {
			transform.localRotation = Quaternion.Euler(0 ,Mathf.Lerp(fromY , toY , animationCurve.Evaluate(percent)) , 0);
		}else {
			transform.rotation = Quaternion.Euler(0 ,Mathf.Lerp(fromY , toY , animationCurve.Evaluate(percent)) , 0);
		}
	}
}
