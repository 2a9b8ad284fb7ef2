using UnityEngine;
using UnityEngine.UI;

public class TColor : TBase {
	
	public Color from;
	public Color to;
	MaskableGraphic image;


	protected override void SetTrans (float percent)
	{
		if(image == null) {
			image = GetComponent<MaskableGraphic>();
		}
		image.color = Color.Lerp(from , to , animationCurve.Evaluate(percent));
	}

	
}
