using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The time left of an unlocking chest, as text and as a bar.
	/// </summary>
	public class UnlockingProgress : GComponent
	{
		public GTextField countDown;
		public GProgressBar progressBar;
		public const string URL = "ui://0zlwsuklulprg1";

		public static UnlockingProgress CreateInstance()
		{
			return (UnlockingProgress)UIPackage.CreateObject("BattlePrepareUI", "UnlockingProgress");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.countDown = (GTextField)this.GetChildAt(0);
			this.progressBar = (GProgressBar)this.GetChildAt(1);
		}
	}
}
