using FairyGUI;
using UnityEngine;

/// <summary>
/// The layer of the running guide over the whole stage: a dark background that covers the screen,
/// the gesture that points at what to touch and the NPC's dialogue. A touch on it goes to the
/// guide's step (GuideDataHandler.TouchGuideLayer). It shows while a guide runs.
/// </summary>
public class GuideLayer : GComponent
{
	public GGraph background;

	public GGraph gesture;

	public GTextField dialogue;

	public GuideLayer()
	{
		name = "GuideLayer";
		visible = false;
		SetSize(GRoot.inst.width, GRoot.inst.height);
		background = new GGraph();
		background.name = "background";
		background.DrawRect(width, height, 0, Color.clear, new Color(0f, 0f, 0f, 0.6f));
		gesture = new GGraph();
		gesture.name = "gesture";
		dialogue = new GTextField();
		dialogue.name = "dialogue";
		foreach (GObject child in new GObject[] { background, gesture, dialogue })
		{
			child.visible = false;
			AddChild(child);
		}
		onClick.Add(() => DataHandler<GuideDataHandler>.Instance.TouchGuideLayer());
	}
}
