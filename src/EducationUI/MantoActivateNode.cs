using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// An activated manto: its foreman and the collect button. Its falling products
	/// (MantoProductLineManager) are not in the build yet; the collect does not wait on them.
	/// </summary>
	public class MantoActivateNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmact0";

		public MantoForemanNode foremanNode;

		public GButton collectBtn;

		public MantoCellNode mantoCellNode;

		public MantoNode mantoNode;

		public MantoData MantoData;

		/// <summary>
		/// Collects what the manto has mined; the node holds a manto only while it is activated.
		/// </summary>
		public void MantoCollectBtnEvent(EventContext context)
		{
			if (MantoData != null)
			{
				DataHandler<MantoDataHandler>.Instance.WebCollect(MantoData.id);
			}
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			foremanNode = (MantoForemanNode)GetChild("foremanNode");
			collectBtn = (GButton)GetChild("collectBtn");
		}
	}
}
