/*
 * Finds its children by name rather than index; reload points the loader at the config's url and
 * shows the amount formatted by toMPString.
 */
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// An object's icon with a count.
	/// </summary>
	public class ObjectIconNode2 : GComponent
	{
		public const string URL = "ui://qplaitbvobic2";

		public GLoader icon;

		public GTextField countLabel;

		public void reload(ObjectData config, long amount)
		{
			icon.url = config.Url;
			countLabel.text = amount.toMPString();
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// GetChild returns null for a missing name, so a renamed child would make reload
			// throw.
			icon = (GLoader)GetChild("icon");
			countLabel = (GTextField)GetChild("countLabel");
		}
	}
}
