using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The side entry of the cowboy packs: it opens the pack shop, and its red point shows while a
	/// pack is held or a piece can be composed. The guide points at guideTouch.
	/// </summary>
	public class CowboyBtn : GButton, IEntryButton
	{
		public GGraph guideTouch;
		public GImage redPoint;
		public const string URL = "ui://i5c3g3lso69ttadirn";

		public CowboyBtn()
		{
			onClick.Add(() => SingletonData<PopupManager>.Instance.ShowWindow<CowboyPackageWindow>());
		}

		public void Reload(EntryComboBox comboBox)
		{
			redPoint.visible = comboBox.redPointFlags["cowboy"] = DataHandler<CowboyPackageDataHandler>.Instance.HasCowboyPackage()
				|| DataHandler<CowboyPieceDataHandler>.Instance.hadCanComposePiece();
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			guideTouch = (GGraph)GetChild("guideTouch");
			redPoint = (GImage)GetChild("redPoint");
		}
	}
}
