using FairyGUI;
using UnityEngine;

/// <summary>
/// The layer of the running guide over the whole stage: a dark background that covers the screen,
/// the NPC's dialogue and the gesture, a hand that points at what to touch. A touch on it goes to the guide's step (GuideDataHandler.TouchGuideLayer).
/// It shows while a guide runs, over the screen and every window (its sorting order).
/// </summary>
public class GuideLayer : GComponent
{
	public GGraph background;

	public GTextField dialogue;

	public GGraph gesture;

	public GuideLayer()
	{
		name = "GuideLayer";
		visible = false;
		sortingOrder = int.MaxValue;
		SetSize(GRoot.inst.width, GRoot.inst.height);
		background = new GGraph();
		background.name = "background";
		background.DrawRect(width, height, 0, Color.clear, new Color(0f, 0f, 0f, 0.6f));
		dialogue = new GTextField();
		dialogue.name = "dialogue";
		gesture = new GGraph();
		gesture.name = "gesture";
		foreach (GObject child in new GObject[] { background, dialogue, gesture })
		{
			child.visible = false;
			AddChild(child);
		}
		onClick.Add(() => DataHandler<GuideDataHandler>.Instance.TouchGuideLayer());
	}
}
