/*
 * Shows one prop in a battle-preparation list and lets the player add it to or remove it from the
 * loadout of the current battle mode. ConstructFromXML fills the child fields by position, and
 * ConstructFromResource then runs Awake, which hooks the select button and subscribes to the
 * add-prop and remove-prop notifications. Dispose undoes both through OnDestroy before the base
 * teardown. ReloadData stores the prop in the component's data slot and redraws from it, and the
 * click handler and both notification callbacks read that same slot back, so a click does nothing
 * until ReloadData has set a prop.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using CommonUI;

namespace EducationUI
{	
	/// <summary>
	/// 道具 子单元
	/// </summary>
	public class PropsCellNode : GComponent
	{
		/// <summary>
		/// Child references assigned by index in ConstructFromXML; their order must match the child
		/// order of the package component.
		/// </summary>
		public GImage background;
		public PropSelecteNode iconNode;
		public PropSelectButton selectButton;
		public GTextField propname;
		public GButton infoButton;
		public GGroup nameGround;
		public PropInfoNode infoNode;

		public const string URL = "ui://i5c3g3lsi0ob8r";

		/// <summary>
		/// 创建获勾销毁
		/// </summary>
		public override void ConstructFromResource()
		{
			// The base call builds the children and fills the fields, so selectButton is already
			// assigned when Awake hooks it.
			base.ConstructFromResource();
			this.Awake();
		}
		public override void Dispose()
		{
			// Unhook before base.Dispose tears the children down, because OnDestroy still reads
			// selectButton.
			this.OnDestroy();
			base.Dispose();
		}
		
		/// <summary>
		/// 自定义调用的生命周期
		/// </summary>
		private void Awake ()
		{
			// 设置子项UI交互事件
			this.selectButton.onClick.Add (this.SelectButtonEvent);
			
			// 通知
			// 当前出战显示道具列表 添加道具
			NotificationCenter.Default.Register ("BattlePrepareAddPropNotification", this, msg =>
			{
				// 设置主界面道具数量
				this.ReloadData((PropInstanceData)this.data);
			});
			// 当前出战显示道具列表 移除道具
			NotificationCenter.Default.Register ("BattlePrepareRemovePropNotification", this, msg =>
			{
				// 设置主界面道具数量
				this.ReloadData((PropInstanceData)this.data);
			}); 
		}
		
		/// <summary>
		/// 当前组件退出
		/// </summary>
		private void OnDestroy()
		{
			// 移除子项UI交互
			this.selectButton.onClick.Remove (SelectButtonEvent);
			
			// 移除监听
			NotificationCenter.Default.RemoveRegister(this);
		}
		
		/// <summary>
		/// 按钮点击事件
		/// </summary>
		void SelectButtonEvent()
		{
			// No prop is stored yet, or ReloadData last received null, so the click is ignored.
			if (this.data == null) {
				return;
			}
			
			// 显示战斗所选择的道具
			PropInstanceData propInstanceData = (PropInstanceData)this.data;
			// The page reflects membership as of the last ReloadData: "select" means the click
			// adds the prop, and any other page means it removes it.
			if (this.selectButton.status.selectedPage == "select") {
				// First gate, for the current mode: if CheckPropCount fails, the fixed-count alert
				// is shown and nothing is added.
				if(DataHandler<BattlePrepareDataHandler>.Instance.CheckPropCount (DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType))
				{
					// Second gate: AddProp can still refuse. False shows the one-kind alert, and
					// true posts ReloadPropList. This cell's button page is not changed here; it
					// only changes when ReloadData runs again.
					bool isAllow = DataHandler<BattlePrepareDataHandler>.Instance.AddProp (propInstanceData.id, DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType, true);
					// 需要检查添加道具是否接受
					if(isAllow == false)
					{
						AlertWindow _alertWindow = new AlertWindow(
							string.Empty,
							Common.LocalizedStringForKey("只能带一种道具", true),
							null);
			            PopupManager.Instance.ShowWindow(_alertWindow); 
					}
					else {
						// 更新列表
						NotificationCenter.Default.Post("ReloadPropList");
					}
				}
				else {
					// 创建弹窗
					AlertWindow _alertWindow = new AlertWindow(
						string.Empty,
						Common.LocalizedStringForKey("只能带固定数量道具", true),
						null);
		            PopupManager.Instance.ShowWindow(_alertWindow); 
				}
			} else {
				// Removal runs without any count check and always posts ReloadPropList afterwards.
				DataHandler<BattlePrepareDataHandler>.Instance.RemoveProp (propInstanceData.id, DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType, true);
				// 更新列表
				NotificationCenter.Default.Post("ReloadPropList");
			}
		}
		
		/// <summary>
		/// 外部调用
		/// </summary>
		public void ReloadData (PropInstanceData data)
		{
			// The argument is stored even when null, which clears the slot that the click handler
			// and notification callbacks read.
			this.data = data;
			if (this.data == null) {
				return ;
			}
			PropData propConfig = data.propData;
			
			// 名字
			this.propname.text = Common.LocalizedStringForKey (propConfig.GetObjectData.Title);
			// 信息数据
			this.infoNode.propDesc.text = string.Format (Common.LocalizedStringForKey ("EFFECT:{0}"), Common.LocalizedStringForKey (propConfig.GetObjectData.Desc));
			// 数值
			this.infoNode.valueLabel.text = string.Format (Common.LocalizedStringForKey ("{0} SHOTS"), propConfig.CD);
			// 信息界面图标
			this.iconNode.iconNode.iconSprite.icon = propConfig.GetObjectData.Url;
			// 数量
			this.iconNode.iconNode.numStatus.selectedPage = "show";
			// 耐久度
			this.iconNode.iconNode.durabilityStatus.selectedPage = "hide";
			//数量
			this.iconNode.iconNode.number.text = "X" + data.GetModeTypeCurrent(DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);
			// 显示星级
			StarGradeNode starGradeNode = (StarGradeNode)this.iconNode.iconNode.starNode;
			// One star per grade point; for example, grade 3 gives the star list three items.
			starGradeNode.list.numItems = propConfig.grade;
			// 按钮刷新
			bool bContains = DataHandler<BattlePrepareDataHandler>.Instance.CheckContainsProp (data.id, DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);
			// Both controllers follow the same membership test. A prop already in the current
			// mode's loadout shows "cancel" and "selected", otherwise "select" and "normal".
			this.selectButton.status.selectedPage = bContains ? "cancel" : "select";
			// 图标刷新
			this.iconNode.status.selectedPage = bContains?"selected" : "normal";
		}

		public static PropsCellNode CreateInstance()
		{
			// The cast holds only if the package maps this component to this class.
			return (PropsCellNode)UIPackage.CreateObject("EducationUI", "PropsCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Indexes 0 to 6 follow the layout order; reordering children in the package breaks
			// these casts.
			this.background = (GImage)this.GetChildAt(0);
			this.iconNode = (PropSelecteNode)this.GetChildAt(1);
			this.selectButton = (PropSelectButton)this.GetChildAt(2);
			this.propname = (GTextField)this.GetChildAt(3);
			this.infoButton = (GButton)this.GetChildAt(4);
			this.nameGround = (GGroup)this.GetChildAt(5);
			this.infoNode = (PropInfoNode)this.GetChildAt(6);
		}
	}
}
