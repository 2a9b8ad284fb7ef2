/*
 * Base for all tweens. After an optional delay, Update moves currentTime by delta times plus or
 * minus one, keeps it within 0..duration and passes percent to the subclass's SetTrans. Reaching
 * either end stops play, disables the component and raises onTweenFinished with the direction.
 */
using UnityEngine;

public abstract class TBase : MonoBehaviour {

	public delegate void OnTweenFinished(bool forward);


	[Header("Common")]
	public float duration = 1.0f;
	public float delay = 0f;
	public AnimationCurve animationCurve = AnimationCurve.EaseInOut(0f ,0f , 1f , 1f);

	[Range(0.0f,1.0f)]
	public float percent = 0f;
	public ushort group = 0;

	float currentTime = 0.0f;
	/// <summary>
	/// Whether is play animation.
	/// </summary>
	bool isPlaying = false;

	float playMultiply = 1.0f;

	/// <summary>
	/// The delay time.
	/// </summary>
	float mDelayTime = 0.0f;

	public event OnTweenFinished onTweenFinished;

	void Start () {
		if(isPlaying) {
			if(playMultiply > 0f) {
				SetTrans(0.0f);
			}else {
				SetTrans(1.0f);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(isPlaying) {
			if(mDelayTime > 0f) {
				mDelayTime -= Time.deltaTime;
				return;
			}
			
			// Example: duration 2 and percent 0.5 played backward starts at 1, reaches 0 after one
			// second and reports finished(false).
			currentTime += Time.deltaTime * playMultiply;
			if(currentTime > duration) {
				currentTime = duration;
				isPlaying = false;
				AfterTweenFinish(true);
			}else if(currentTime < 0.0f){
				currentTime = 0f;
				isPlaying = false;
				AfterTweenFinish(false);
			}
			percent = currentTime / duration;
			SetTrans(percent);
		}
	}

	public virtual void Play(bool forward) {
		gameObject.SetActive(true);
		enabled = true;
		isPlaying = true;
		playMultiply = forward ? 1.0f : -1.0f;
		currentTime = duration * percent;
		// The delay applies only when starting from an end, so a tween resumed from the middle
		// starts at once.
		if(percent == 0f || percent == 1f) {
			mDelayTime = delay;
		}
	}

	public void Pause() {
		isPlaying = false;
	}

	public float Length {
		get {
			return duration + delay;
		}
	}

	public void SetPercent(float p) {
		this.percent = p;
		this.currentTime = p * duration;
		SetTrans(percent);
	}

	protected virtual void AfterTweenFinish(bool forward) {
		enabled = false;
		if(onTweenFinished != null) {
			onTweenFinished(forward);
		}
	}

	protected abstract void SetTrans(float percent);
}
