/*
 * A FairyGUI cell that shows the reward items and star/level requirements for either the current
 * or the next order section. Reload chooses the section config and its reward list, formats the
 * two requirement labels, then sets numItems. The list then calls ListItemRenderer once per index,
 * which draws each entry from the cached _rewardList. For the next section it compares the summed
 * grade and level of foremen with a nonzero MantoId against the requirement and colours a
 * shortfall red.
 */
using System.Collections.Generic;
using FairyGUI;

namespace OrderChestUI
{
public class OrdersChestRewardCellNode : GComponent
{
	/// <summary>
	/// ListItemRenderer reads this list, so Reload must assign it before numItems is set.
	/// </summary>
	List<ObjectKeyCount> _rewardList;

	public Controller status;
	public GList rewardList;
	public GRichTextField starNeedLabel;
	public GTextField levelNeedLabel;

	public const string URL = "ui://vb7g5idmpb3k4";

	public override void ConstructFromResource()
	{
		base.ConstructFromResource();
		this.Awake();
	}

	public override void Dispose()
	{
		this.OnDestroy();

		base.Dispose();
	}

	private void Awake()
	{
		rewardList.itemRenderer = ListItemRenderer;
	}

	private void OnDestroy()
	{

	}

	private void ListItemRenderer(int index, GObject obj)
	{
		// The `as` cast assumes every list item is an ObjectIconNode2; any other item type would
		// leave node null.
		var node = obj as CommonUI.ObjectIconNode2;
		node.reload(ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(_rewardList[index].Key), _rewardList[index].Count);
	}

	public void Reload(bool isCurrent)
	{
		var currentOrderSectionConfig = isCurrent ? DataHandler<OrderSectionDataHandler>.Instance.GetCurrentOrderSectionConfig() : DataHandler<OrderSectionDataHandler>.Instance.GetNextOrderSectionConfig();
		// For the current section both sides show the requirement itself, for example "(5/5)".
		string needStar = ObjectConvert.toString(currentOrderSectionConfig.OnMantoCowboyGrade);
		string needLevel = ObjectConvert.toString(currentOrderSectionConfig.OnMantoCowboyLevel);
		_rewardList = DataHandler<OrderSectionDataHandler>.Instance.GetCurrentOrderSectionReward();
		if (!isCurrent)
		{
			// Only foremen whose MantoId is nonzero count towards the totals.
			var list = DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => x.MantoId != 0);
			int star = 0;
			int level = 0;
			foreach (ForemanData data in list)
			{
				star += data.Grade;
				level += data.Level;
			}
			_rewardList = DataHandler<OrderSectionDataHandler>.Instance.GetNextOrderSectionReward();
			// If 10 stars are required and the foremen sum to 7, the 7 is wrapped in red colour
			// tags; 12 would show plainly.
			needStar = star < currentOrderSectionConfig.OnMantoCowboyGrade ? string.Format("[color=#ff2a00]{0}[/color]", star) : ObjectConvert.toString(star);
			needLevel = level < currentOrderSectionConfig.OnMantoCowboyLevel ? string.Format("[color=#ff2a00]{0}[/color]", level) : ObjectConvert.toString(level);
		}

		starNeedLabel.text = string.Format(Common.LocalizedStringForKey("OrdersChestRewardCellNodeTipsKey"), needStar, currentOrderSectionConfig.OnMantoCowboyGrade);
		levelNeedLabel.text = string.Format(Common.LocalizedStringForKey("total level : ({0}/{1})"), needLevel, currentOrderSectionConfig.OnMantoCowboyLevel);
		// Setting numItems triggers the renderer for indexes 0 to Count − 1, drawing the rewards
		// just chosen.
		rewardList.numItems = _rewardList.Count;
	}

	public static OrdersChestRewardCellNode CreateInstance()
	{
		return (OrdersChestRewardCellNode)UIPackage.CreateObject("OrderChestUI", "OrdersChestRewardCellNode");
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		status = this.GetControllerAt(0);
		// Children are taken from fixed positions 8, 10 and 11, so the package layout must keep
		// that order.
		rewardList = (GList)this.GetChildAt(8);
		starNeedLabel = (GRichTextField)this.GetChildAt(10);
		levelNeedLabel = (GTextField)this.GetChildAt(11);
	}
}
}
