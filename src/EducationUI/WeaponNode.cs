using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The main screen's weapon page. Its tab chooses the list: the battle shop's weapons or armors
	/// for the player's level, or the props, where the slots of the props carried into battle show
	/// over the player's props to choose from, followed by the props the shop sells. The list is
	/// filled once the page is on the stage, as the cells reach for the main screen.
	/// </summary>
	public class WeaponNode : GComponent
	{
		public const string URL = "ui://i5c3g3lswpnd0";

		public PlayPropsNode playPropsNode;

		public GList list;

		private WeaponNodeTab _tab;

		private EquipmentData[] _equipmentDatas = new EquipmentData[0];

		private PropInstanceData[] _propInstanceDatas = new PropInstanceData[0];

		private PropData[] _propDatas = new PropData[0];

		public WeaponNodeTab Tab
		{
			get { return _tab; }
			set
			{
				_tab = value;
				Reload();
			}
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			list.itemProvider = ListItemProvider;
			list.itemRenderer = ListItemRenderer;
			onAddedToStage.Add(Reload);
			// A prop taken into battle or left, and a prop bought, change the props listed.
			NotificationCenter.Default.Register("ReloadPropList", this, msg => Reload());
			NotificationCenter.Default.Register(PropNotification.DataReload, this, msg => Reload());
		}

		public override void Dispose()
		{
			onAddedToStage.Remove(Reload);
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		public void Reload()
		{
			playPropsNode.visible = _tab == WeaponNodeTab.Prop;
			if (playPropsNode.visible)
			{
				// The slots show the props of the mode that the arena has set since the screen was made.
				playPropsNode.ReloadData();
			}
			_equipmentDatas = new EquipmentData[0];
			_propInstanceDatas = new PropInstanceData[0];
			_propDatas = new PropData[0];
			if (_tab == WeaponNodeTab.Prop)
			{
				_propInstanceDatas = DataHandler<PropDataHandler>.Instance.GetInstanceDatas(x => true);
				_propDatas = DataHandler<BattleShopDataHandler>.Instance.GetPropDatas();
			}
			else
			{
				_equipmentDatas = DataHandler<BattleShopDataHandler>.Instance.GetWeaponOrArmorConfigDatas(_tab == WeaponNodeTab.Armor ? EquipmentType.Armor : EquipmentType.Weapon);
			}
			list.numItems = 0;
			list.numItems = _equipmentDatas.Length + _propInstanceDatas.Length + _propDatas.Length;
		}

		private string ListItemProvider(int index)
		{
			if (_tab != WeaponNodeTab.Prop)
			{
				return WeaponCellNode.URL;
			}
			return index < _propInstanceDatas.Length ? PropsCellNode.URL : PropCellNode.URL;
		}

		private void ListItemRenderer(int index, GObject obj)
		{
			if (_tab != WeaponNodeTab.Prop)
			{
				((WeaponCellNode)obj).ReloadData(_equipmentDatas[index]);
			}
			else if (index < _propInstanceDatas.Length)
			{
				((PropsCellNode)obj).ReloadData(_propInstanceDatas[index]);
			}
			else
			{
				((PropCellNode)obj).ReloadData(_propDatas[index - _propInstanceDatas.Length]);
			}
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			playPropsNode = (PlayPropsNode)GetChild("playPropsNode");
			list = (GList)GetChild("list");
		}
	}
}
