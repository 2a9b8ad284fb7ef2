/*
 * Steps tween components through fixed 0.125 s frames of Host, or jumps them straight to a point
 * with SetPercent, then checks percent, pose, colour and finish events against hand-worked values.
 * Timing traces as elapsed time minus delay, divided by duration, clamped to 0..1. The TController
 * test reaches tweens through a shared target's children, split by group.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tween library's jobs, on small objects built as a scene's maker would, in frames of 1/8 s.
/// </summary>
public class TweenTests {

	/// <summary>
	/// xUnit builds a new instance for every test, so Host.Clear runs ahead of each one.
	/// </summary>
	public TweenTests() {
		Host.Clear();
	}

	/// <summary>
	/// Eight frames make one second.
	/// </summary>
	static void Frames(int count) {
		for (int i = 0; i < count; ++i) {
			Host.Frame(0.125f);
		}
	}

	/// <summary>
	/// Compares rotations by their effect on one off-axis vector, so quaternions of opposite sign
	/// for the same rotation still match.
	/// </summary>
	static void Near(Quaternion expected, Quaternion actual) {
		GameTests.Near(expected * new Vector3(1, 2, 3), actual * new Vector3(1, 2, 3));
	}

	/// <summary>
	/// Parenting lets a TAlpha on the parent reach this graphic.
	/// </summary>
	static MaskableGraphic Graphic(string name, MaskableGraphic parent, float alpha) {
		MaskableGraphic graphic = new GameObject(name).AddComponent<MaskableGraphic>();
		graphic.color = new Color(1, 1, 1, alpha);
		if (parent != null) {
			graphic.transform.parent = parent.transform;
		}
		return graphic;
	}

	[Fact]
	public void TweenPlaysBothWaysFromItsPercent() {
		TPosition tween = new GameObject("Tween").AddComponent<TPosition>();
		tween.to = new Vector3(10, 0, 0);
		tween.delay = 0.25f;
		var finished = new List<bool>();
		tween.onTweenFinished += finished.Add;
		// Duration defaults to 1 s here, so Length is 1 + 0.25 delay = 1.25.
		Assert.Equal(1.25f, tween.Length);
		tween.transform.localPosition = new Vector3(5, 5, 5);
		tween.Play(true);
		// This frame is inside the two-frame delay, yet the position has already left (5,5,5) for
		// from.
		Frames(1);
		GameTests.Near(tween.from, tween.transform.localPosition);
		// Six frames are 0.75 s; less the 0.25 delay gives 0.5, and halfway from the origin to
		// (10,0,0) is x = 5.
		Frames(5);
		Assert.Equal(0.5f, tween.percent);
		GameTests.Near(new Vector3(5, 0, 0), tween.transform.localPosition);
		tween.Pause();
		Frames(2);
		Assert.Equal(0.5f, tween.percent);
		// Resuming skips the delay: one frame adds 0.125 at once.
		tween.Play(true);
		Frames(1);
		Assert.Equal(0.625f, tween.percent);
		// 0.625 + 0.5 clamps at 1, after which the tween disables itself and reports true.
		Frames(4);
		Assert.Equal(1, tween.percent);
		Assert.False(tween.enabled);
		Assert.Equal(new[] { true }, finished);
		// Backward play waits out the delay again: 9 × 0.125 = 1.125 s, minus 0.25 leaves 0.875,
		// so 1 − 0.875 = 0.125.
		tween.Play(false);
		Frames(9);
		Assert.Equal(0.125f, tween.percent);
		Frames(2);
		Assert.Equal(0, tween.percent);
		Assert.Equal(new[] { true, false }, finished);
		tween.SetPercent(0.25f);
		// The default curve is not linear: 0.25 gives a weight of 0.15625, so x = 1.5625.
		GameTests.Near(new Vector3(1.5625f, 0, 0), tween.transform.localPosition);
		TPosition back = new GameObject("Back").AddComponent<TPosition>();
		back.to = new Vector3(1, 2, 3);
		back.delay = 0.25f;
		// A fresh tween played backward sits at to while its delay runs.
		back.Play(false);
		Frames(1);
		GameTests.Near(back.to, back.transform.localPosition);
	}

	[Fact]
	public void MovingTweensSetTheirPose() {
		GameObject moved = new GameObject("Moved");
		RectTransform rect = moved.AddComponent<RectTransform>();
		Transform parent = new GameObject("Parent").transform;
		parent.rotation = Quaternion.Euler(0, 0, 90);
		rect.parent = parent;
		TPosition position = moved.AddComponent<TPosition>();
		position.to = new Vector3(2, 4, 0);
		position.SetPercent(0.5f);
		GameTests.Near(new Vector3(1, 2, 0), rect.localPosition);
		TRotation rotation = moved.AddComponent<TRotation>();
		rotation.to = new Vector3(0, 0, 90);
		rotation.SetPercent(0.5f);
		Near(Quaternion.Euler(0, 0, 45), rect.localRotation);
		rotation.localSpace = false;
		// In world space a 90° target under a 90° parent leaves local rotation at identity.
		rotation.SetPercent(1);
		Near(Quaternion.identity, rect.localRotation);
		TAdvanceRotation advance = moved.AddComponent<TAdvanceRotation>();
		advance.SetPercent(1);
		Near(Quaternion.Euler(0, 45, 0), rect.rotation);
		advance.islocal = true;
		advance.SetPercent(1);
		Near(Quaternion.Euler(0, 45, 0), rect.localRotation);
		TScale scale = moved.AddComponent<TScale>();
		// Scale follows the curve past 1 to 1.2, so curve output is not clamped.
		scale.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1.2f);
		scale.SetPercent(1);
		GameTests.Near(new Vector3(1.2f, 1.2f, 1.2f), rect.localScale);
		TSize size = moved.AddComponent<TSize>();
		size.to = new Vector2(100, 50);
		size.SetPercent(0.5f);
		Assert.Equal(new Vector2(50, 25), rect.sizeDelta);
		TUIPosition uiPosition = moved.AddComponent<TUIPosition>();
		uiPosition.to = new Vector2(10, 20);
		uiPosition.SetPercent(0.5f);
		Assert.Equal(new Vector2(5, 10), rect.anchoredPosition);
		TTransform between = moved.AddComponent<TTransform>();
		between.from = new GameObject("From").transform;
		between.to = new GameObject("To").transform;
		between.to.localPosition = new Vector3(4, 0, 0);
		between.to.localRotation = Quaternion.Euler(0, 0, 90);
		between.to.localScale = new Vector3(3, 3, 3);
		between.SetPercent(0.5f);
		GameTests.Near(new Vector3(2, 0, 0), rect.localPosition);
		Near(Quaternion.Euler(0, 0, 45), rect.localRotation);
		GameTests.Near(new Vector3(2, 2, 2), rect.localScale);
		// The end transform is read on every SetPercent, so moving it to x = 8 moves the midpoint
		// to 4.
		between.to.localPosition = new Vector3(8, 0, 0);
		between.SetPercent(0.5f);
		GameTests.Near(new Vector3(4, 0, 0), rect.localPosition);
	}

	[Fact]
	public void ColourTweensBlendGraphics() {
		MaskableGraphic tinted = Graphic("Tinted", null, 1);
		TColor color = tinted.gameObject.AddComponent<TColor>();
		color.from = new Color(0, 0, 0, 1);
		color.to = new Color(1, 1, 1, 1);
		color.SetPercent(0.5f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), tinted.color);

		MaskableGraphic panel = Graphic("Panel", null, 0.8f), child = Graphic("Child", panel, 0.5f);
		MaskableGraphic colored = Graphic("Colored", panel, 0.6f), faded = Graphic("Faded", panel, 0.7f);
		colored.gameObject.AddComponent<TColor>();
		faded.gameObject.AddComponent<TAlpha>();
		TAlpha alpha = panel.gameObject.AddComponent<TAlpha>();
		// Graphics carrying their own tween, colored and faded, keep their alpha; panel and child
		// scale with the percent.
		alpha.SetPercent(0);
		Assert.Equal(new[] { 0, 0, 0.6f, 0.7f }, new[] { panel, child, colored, faded }.Select(g => g.color.a));
		alpha.SetPercent(1);
		Assert.Equal(new[] { 0.8f, 0.5f, 0.6f, 0.7f }, new[] { panel, child, colored, faded }.Select(g => g.color.a));

		MaskableGraphic late = Graphic("Late", panel, 0.9f);
		child.color = new Color(1, 1, 1, 0.4f);
		// Replaying gathers graphics again, picking up late at 0.9, while child keeps its stored
		// 0.5 over its current 0.4.
		alpha.getNewGraphicsEveryTime = true;
		alpha.Play(false);
		alpha.SetPercent(1);
		Assert.Equal(new[] { 0.5f, 0.9f }, new[] { child, late }.Select(g => g.color.a));
		child.color = new Color(1, 1, 1, 0.4f);
		alpha.reNewAlphaEveryTime = true;
		alpha.Play(false);
		alpha.SetPercent(1);
		Assert.Equal(0.4f, child.color.a);
		// to is written to each graphic directly instead of scaling its own alpha.
		alpha.dontUseTargetAlpha = true;
		alpha.to = 0.3f;
		alpha.SetPercent(1);
		Assert.Equal(new[] { 0.3f, 0.3f }, new[] { panel, child }.Select(g => g.color.a));
	}

	[Fact]
	public void ControllerPlaysItsGroupAndHidesAfterPlayingBack() {
		GameObject target = new GameObject("Target");
		TPosition a = new GameObject("A").AddComponent<TPosition>(), other = new GameObject("Other").AddComponent<TPosition>();
		TScale b = new GameObject("B").AddComponent<TScale>();
		a.delay = 0.5f;
		b.duration = 1.2f;
		other.group = 1;
		foreach (TBase tween in new TBase[] { a, b, other }) {
			tween.transform.parent = target.transform;
		}
		TController controller = new GameObject("Controller").AddComponent<TController>();
		controller.tTarget = target;
		controller.PlayForward();
		Frames(6);
		// Toggles pause after 0.75 s: a is (0.75 − 0.5)/1 = 0.25, b is 0.75/1.2 = 0.625; other, in
		// group 1, never moves.
		controller.PlayPause();
		Frames(2);
		Assert.Equal(new[] { 0.25f, 0.625f, 0 }, new TBase[] { a, b, other }.Select(t => t.percent));
		controller.PlayForward();
		Frames(8);
		Assert.Equal(new[] { 1f, 1f, 0 }, new TBase[] { a, b, other }.Select(t => t.percent));
		Assert.True(target.activeSelf);
		// After 1.25 s b is at 0, but a's 0.5 s delay leaves it at 0.25, so target stays active.
		controller.PlayBack();
		Frames(10);
		Assert.Equal(0, b.percent);
		Assert.True(target.activeSelf);
		Frames(3);
		Assert.False(target.activeSelf);
		// resetOnPlay jumps group 0 to the start of each direction before playing.
		controller.resetOnPlay = true;
		controller.PlayBack();
		Assert.Equal(new[] { 1f, 1f, 0 }, new TBase[] { a, b, other }.Select(t => t.percent));
		controller.PlayForward();
		Assert.Equal(new[] { 0f, 0f }, new TBase[] { a, b }.Select(t => t.percent));
		controller.SetPercent(0.5f);
		Assert.Equal(new[] { 0.5f, 0.5f, 0 }, new TBase[] { a, b, other }.Select(t => t.percent));

		GameObject panel = new GameObject("Panel");
		panel.AddComponent<TAlpha>();
		// With no target set, the controller acts on its own object.
		panel.AddComponent<TController>().PlayBack();
		Frames(1);
		Assert.False(panel.activeSelf);
	}
}
