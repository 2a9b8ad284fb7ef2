/*
 * Plays a group of tweens together. Init runs once on first use and gathers every TBase under
 * tTarget, or under this object, whose group matches; Play, Pause and SetPercent then go to all of
 * them. The finish is taken from the single tween with the largest duration plus delay. When it
 * ends backward and disableAfterFinish is set, the target is deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class TController : MonoBehaviour {
	
	[Header("AnimationTraget")]
	public GameObject tTarget;
	public ushort group = 0;

	[HideInInspector]
	public bool resetOnPlay = false;

	//PlayFinshed will be after this animation
	List<TBase> tBases;
	public bool disableAfterFinish = true;

	/// <summary>
	/// Once inited is set, tBases stays cached, so tweens added later are not picked up.
	/// </summary>
	bool inited = false;
	
	public void PlayForward() {
		Init();
		gameObject.SetActive(true);
		foreach(TBase tb in tBases) {
			if(resetOnPlay) {
				tb.SetPercent(0f);
			}
			tb.Play(true);
		}
	}
	
	public void PlayBack() {
		Init();
		foreach(TBase tb in tBases) {
			if(resetOnPlay) {
				tb.SetPercent(1f);
			}
			tb.Play(false);
		}
	}

	public void PlayPause() {
		Init();
		foreach(TBase tb in tBases) {
			tb.Pause();
		}
	}

	public void SetPercent(float p) {
		Init();
		foreach(TBase tb in tBases) {
			tb.SetPercent(p);
		}
	}

	void Init() {
		if(inited) return;
		inited = true;
		
		TBase[] temp;
		if( tTarget == null) {
			temp = GetComponentsInChildren<TBase>();
		}else {
			temp = tTarget.GetComponentsInChildren<TBase>();
		}
		tBases = new List<TBase>();
		foreach(TBase tb in temp) {
			if(tb.group == this.group) {
				tBases.Add(tb);
			}
		}
		int last = 0;
		// On a tie the earlier tween wins because the comparison is strict.
		float maxD = -1f;
		
		for(int i = 0 ,j = tBases.Count ; i < j ; ++ i) {
			// The tween that ends last, delay included, is the one whose finish counts.
			if(tBases[i].Length > maxD) {
				maxD = tBases[i].Length;
				last = i;
			}
		}
		// Only this one tween's finish triggers OnTweenFinished; an empty group has none.
		if(tBases.Count > 0) {
			tBases[last].onTweenFinished  += OnTweenFinished;
		}
	}

	protected virtual void OnTweenFinished(bool forward) {
		if(!forward && disableAfterFinish) {
			if(tTarget != null) {
				tTarget.SetActive(false);
			}else{
				this.gameObject.SetActive(false);
			}
		}
	}
}
