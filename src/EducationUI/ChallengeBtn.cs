using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The side entry of the challenge, whose red point shows while a reward waits; the challenge's
	/// screen is not in the slice, so a click opens nothing.
	/// </summary>
	public class ChallengeBtn : GButton, IEntryButton
	{
		public const string URL = "ui://i5c3g3lsmavatadiod";

		public void Reload(EntryComboBox comboBox)
		{
			GetChild("redPoint").visible = comboBox.redPointFlags["challenge"] = DataHandler<ChallengeDataHandler>.Instance.CheckHasReward();
		}
	}
}
