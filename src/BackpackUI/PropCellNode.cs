/*
 * Displays a prop's icon, star grade and the count available in the current battle mode. Reload
 * keeps the passed data on the component's base data field and then redraws. Null data is stored,
 * but the display is left as it was.
 */
using FairyGUI;

namespace BackpackUI
{
	public class PropCellNode : GComponent
	{
		public GImage       bg       ;
		public GLoader      propIcon  ;
		public GComponent   starNode  ;
		public GTextField   count    ;
		public const string URL      = "ui://kyu0yrzcojc8au";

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

		public void Reload (PropInstanceData data)
		{
			this.data = data;

			if( this.data == null ) {
				return;
			}

			PropData propData = data.propData;

			propIcon.url = propData.GetObjectData.Url;
			// The count depends on the battle mode held by the battle-prepare handler, so the same
			// prop can show different numbers in different modes.
			count.text = "X" + data.GetModeTypeCurrent(DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);

			(starNode as CommonUI.StarGradeNode).list.numItems = propData.grade;
		}

		public static PropCellNode CreateInstance()
		{
			return (PropCellNode)UIPackage.CreateObject("BackpackUI", "PropCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg      = (GImage)GetChildAt(0);
			propIcon = (GLoader)GetChildAt(1);
			starNode = (GComponent)GetChildAt(2);
			count   = (GTextField)GetChildAt(3);
		}
	}
}
