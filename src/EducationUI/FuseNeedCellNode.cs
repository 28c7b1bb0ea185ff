using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// One object a recipe is made of: its icon and what the player holds of what it needs, red
	/// when short; a locked recipe's shows only what it needs.
	/// </summary>
	public class FuseNeedCellNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsfneed0";

		public Controller status;

		public GLoader icon;

		public GTextField countLabel;

		public bool isUnlocked;

		public ObjectKeyCount neededObj
		{
			set
			{
				ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(value.Key);
				icon.url = data == null ? null : data.Url;
				long lack = ConfigHandler<ObjectDataHandler>.Instance.GetLackCount(value);
				countLabel.text = isUnlocked ? string.Format("{0}/{1}", (value.Count - lack).toMPString(), value.Count.toMPString()) : value.Count.toMPString();
				status.selectedPage = lack > 0 ? "lack" : "enough";
			}
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetController("status");
			icon = (GLoader)GetChild("icon");
			countLabel = (GTextField)GetChild("countLabel");
		}
	}
}
