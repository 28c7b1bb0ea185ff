using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// An activated manto: its foreman and the collect button. Its products and their animations
	/// (MantoProductLineManager) are not in the build yet.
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
		/// The collect of the manto's products, which comes with the products.
		/// </summary>
		public void MantoCollectBtnEvent(EventContext context)
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			foremanNode = (MantoForemanNode)GetChild("foremanNode");
			collectBtn = (GButton)GetChild("collectBtn");
		}
	}
}
