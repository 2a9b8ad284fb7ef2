// Builds a small UI panel with child graphics and three tweens of one group, plays them forward
// through a TController on the engine stand-in's frames, then back until the panel hides.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Tweens {

	public static void Main() {
		GameObject panel = new GameObject("Panel");
		RectTransform rect = panel.AddComponent<RectTransform>();
		panel.AddComponent<MaskableGraphic>();
		foreach (string name in new[] { "Icon", "Label" }) {
			GameObject child = new GameObject(name);
			child.AddComponent<RectTransform>().parent = rect;
			child.AddComponent<MaskableGraphic>().color = new Color(1, 1, 1, 0.5f);
		}
		panel.AddComponent<TAlpha>();
		panel.AddComponent<TUIPosition>().from = new Vector2(0, -100);
		TScale scale = panel.AddComponent<TScale>();
		scale.from = new Vector3(0.5f, 0.5f, 1);
		TController controller = new GameObject("Controller").AddComponent<TController>();
		controller.tTarget = panel;

		Console.WriteLine("PlayForward");
		controller.PlayForward();
		do {
			Show(panel, scale);
		} while (scale.enabled);
		Console.WriteLine("PlayBack");
		controller.PlayBack();
		do {
			Show(panel, scale);
		} while (panel.activeSelf);
		Console.WriteLine("Panel hidden");
	}

	static void Show(GameObject panel, TScale scale) {
		Host.Frame(0.1f);
		MaskableGraphic[] graphics = panel.GetComponentsInChildren<MaskableGraphic>();
		Console.WriteLine($"{scale.percent:0.00} alpha {graphics[0].color.a:0.00} {graphics[1].color.a:0.00} anchoredPosition {panel.GetComponent<RectTransform>().anchoredPosition} scale {panel.transform.localScale}");
	}
}
