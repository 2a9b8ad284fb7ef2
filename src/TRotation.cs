/*
 * Tween that blends each Euler angle on its own and then builds the rotation, in local or world
 * space as localSpace says.
 */
using UnityEngine;

public class TRotation : TBase {
	
	public Vector3 from;
	public Vector3 to;
	public bool localSpace = true;
	
	protected override void SetTrans (float percent)
	{
		if(localSpace) {
			transform.localRotation = Quaternion.Euler(Vector3.Lerp(from , to ,animationCurve.Evaluate(percent)));
		}else {
			transform.rotation = Quaternion.Euler(Vector3.Lerp(from , to ,animationCurve.Evaluate(percent)));
		}
	}
}
