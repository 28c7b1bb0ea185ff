using FairyGUI;
using FairyGUI.Utils;

namespace ForemanUI
{
	/// <summary>
	/// The foreman working on the manto: its head and level, status "none" while none works there.
	/// isAddForeman tells that the foreman was set while the panel showed.
	/// </summary>
	public class ForemanCurrentNode : GComponent
	{
		public Controller status;
		public GLoader headIcon;
		public GTextField levelLabel;
		public bool isAddForeman;
		public const string URL = "ui://f0rmnui1frmcr0";

		private ForemanData _foremanData;

		public ForemanData foremanData
		{
			get { return _foremanData; }
			set
			{
				_foremanData = value;
				status.selectedPage = _foremanData == null ? "none" : "foreman";
				headIcon.url = _foremanData == null ? null : _foremanData.ConfigData.HeadUrl;
				levelLabel.text = _foremanData == null ? "" : _foremanData.Level.toString();
			}
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			headIcon = (GLoader)GetChildAt(0);
			levelLabel = (GTextField)GetChildAt(1);
		}
	}
}
