using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A manto's ore rate: the ore's icon and its title, shown and upgraded with their transitions.
	/// </summary>
	public class IdleOreNode : GLabel
	{
		public const string URL = "ui://i5c3g3lsidleo0";

		public GLoader oreIcon;

		public Transition showAni;

		public Transition upgradeAni;

		public void playShowAnimation()
		{
			visible = true;
			showAni.Play();
		}

		public void playUpgradeAnimation()
		{
			visible = true;
			upgradeAni.Play();
		}

		public void onHide()
		{
			visible = false;
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			oreIcon = (GLoader)GetChild("oreIcon");
			showAni = GetTransition("show");
			upgradeAni = GetTransition("upgrade");
		}
	}
}
