/*
 * Post-battle result panel showing whether a chest was won, its name and icon, and the cup change.
 * Reload does all the work from the result code, the slot data and the cup delta, and also asks
 * the chest handler whether all chest slots are full.
 */
using FairyGUI;

namespace BattleOverUI
{
	public class GrabResultNode : GComponent
	{
		public Controller   status      ;
		public GTextField   grabLabel   ;
		public ChestIconNode    chestNode   ;
		public GameOverCupNode    cupNpde   ;
		public const string URL       = "ui://0b5tx5ogwex415";

		public override void ConstructFromResource ()
		{
			base.ConstructFromResource ();

			Awake ();
		}

		public override void Dispose ()
		{
			OnDestroy ();

			base.Dispose ();
		}

		private void Awake ()
		{
		}

		private void OnDestroy ()
		{
		}

		public void Reload (int resultStatus, ChestSlotData slotData, int cup)
		{
			bool isSlotDataFull = DataHandler<ChestDataHandler>.Instance.CheckChestSlotIsFull ();

			bool isWin = false;

			if( resultStatus == ObjectConvert.toInt(BattleResultStatus.Win) ) {
				isWin = true;
			}

			bool isHaveChest = false;

			// There are two ways to reach the "haveChest" page: a win while all slots are full, or
			// any non-null slotData. A win with full slots and null slotData shows that page but
			// leaves the chest name and icon as they were.
			if( isSlotDataFull && isWin ) {
				isHaveChest = true;
			} else if( slotData != null ) {
				isHaveChest = true;
			}

			status.selectedPage = isHaveChest ? "haveChest" : "noneChest";

			if( slotData != null ) {
				chestNode.chestName.text = Common.LocalizedStringForKey(slotData.ChestData.GetObjectData.Title, true);
				chestNode.chestIcon.url = slotData.ChestData.GetObjectData.Url;
			}

			// Gains get a plus sign, so 30 shows "+30". Zero and losses print as they are, so -12
			// shows "-12".
			if (cup > 0) {
				cupNpde.countLabel.text = "+" + cup;
			} else {
				cupNpde.countLabel.text = ObjectConvert.toString(cup);
			}
		}

		public static GrabResultNode CreateInstance()
		{
			return (GrabResultNode)UIPackage.CreateObject("BattleOverUI", "GrabResultNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status      = GetControllerAt(0);
			grabLabel   = (GTextField)GetChildAt(0);
			chestNode   = (ChestIconNode)GetChildAt(1);
			cupNpde     = (GameOverCupNode)GetChildAt(2);
		}
	}
}
