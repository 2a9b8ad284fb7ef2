/*
 * Fades UI graphic alpha from `from` toward each graphic's first recorded alpha, or toward `to`
 * when dontUseTargetAlpha is set. The graphics come from this object and, if includeChildren is
 * set, from its children. GetNewGraphics collects them on the first SetTrans, and again before
 * each backward play when getNewGraphicsEveryTime is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TAlpha : TBase {

	[Header("TAlpha Properties")]
	public bool includeChildren = true;

	public float from = 0f;
	public float to = 1f;
	public bool dontUseTargetAlpha = false;
	public bool getNewGraphicsEveryTime = false;
	public bool reNewAlphaEveryTime = false;

	List<MaskableGraphic> graphics;

	//以后Play的时候都会使用这个Alpha
	Dictionary<MaskableGraphic , float> graphicsAlphas = new Dictionary<MaskableGraphic, float>();

	protected override void SetTrans (float percent)
	{
		if(graphics == null) {
			GetNewGraphics();
		}
		foreach(var graphic in graphics) {
			Color rColor = graphic.color;
			// Reading graphicsAlphas requires the graphic to have been collected by
			// GetNewGraphics.
			rColor.a = Mathf.Lerp(from ,   !dontUseTargetAlpha ? graphicsAlphas[graphic] : to , animationCurve.Evaluate(percent));
			graphic.color = rColor;
		}
	}

	public override void Play (bool forward)
	{
		if(!forward && getNewGraphicsEveryTime) {
			GetNewGraphics();
		}
		base.Play (forward);
	}

	void GetNewGraphics () {
		if(!includeChildren) {
			graphics = new List<MaskableGraphic>(GetComponents<MaskableGraphic>());
		}else{
			graphics = new List<MaskableGraphic>();
			MaskableGraphic[] gs = GetComponentsInChildren<MaskableGraphic>();
			foreach(var g in gs) {
				// Children with their own TColor or TAlpha are skipped so two tweens do not drive
				// one color; the graphic whose TAlpha is this one is always kept.
				if(g.GetComponent<TColor>() == null && g.GetComponent<TAlpha>() == null 
					|| g.GetComponent<TAlpha>() == this)
					graphics.Add(g);
			}
		}

		foreach(var graphic in graphics) {
			// Each graphic's alpha is stored once and kept across later collections unless
			// reNewAlphaEveryTime overwrites it.
			if(!graphicsAlphas.ContainsKey(graphic)) {
				graphicsAlphas.Add(graphic , graphic.color.a);
			}else if(reNewAlphaEveryTime){
				graphicsAlphas[graphic] = graphic.color.a;
			}
		}
	}
}
