using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// What an order asks: the object's icon and the count, red when the player holds less; its
	/// effect shows while a speed-up prop speeds the order.
	/// </summary>
	public class OrderRequestItem : GComponent
	{
		public const string URL = "ui://i5c3g3lsordrq0";

		private ObjectKeyCount _objectKeyCount;

		public Controller status;

		public GLoader icon;

		public GTextField countLabel;

		public GGraph effectGraph;

		public ObjectKeyCount ObjectKeyCount
		{
			get { return _objectKeyCount; }
			set
			{
				_objectKeyCount = value;
				ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(value.Key);
				icon.url = data == null ? null : data.Url;
				countLabel.text = value.Count.toMPString();
				status.selectedPage = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(value) == ServerErrorCode.NO_ERROR ? "enough" : "lack";
			}
		}

		public void PlayEffect()
		{
			effectGraph.visible = true;
		}

		public void StopEffect()
		{
			effectGraph.visible = false;
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetController("status");
			icon = (GLoader)GetChild("icon");
			countLabel = (GTextField)GetChild("countLabel");
			effectGraph = (GGraph)GetChild("effectGraph");
			effectGraph.visible = false;
		}
	}
}
