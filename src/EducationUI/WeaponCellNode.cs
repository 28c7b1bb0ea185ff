/*
 * Shows one weapon or armor offer in a shop list and buys it on click. ReloadData stores the item
 * in the data slot and fills the icon, stars, durability, name and one attribute, then
 * ReloadResource prices the item and marks the buy button enough or notEnough. A successful
 * purchase call makes the cell untouchable until a BuyWeaponResult or BuyArmorResult whose request
 * id matches this item turns touch back on. Awake wires the button and three subscriptions, and
 * Dispose removes them before the base teardown.
 */
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;
using GameHTTP;
using CommonUI;

namespace EducationUI
{
	/// <summary>
	/// 武器单元
	/// </summary>
	public class WeaponCellNode : GComponent
	{
		public GImage background;
		public BuyWeaponButton buyButton;
		public WeaponInfoNode iconNode;
		public GTextField nameLabel;
		public GButton infoButton;
		public GGroup nameGrounp;
		public GComponent damageNode;
		public GComponent costBulletCountNode;
		public GGroup attributeGrounp;

		public const string URL = "ui://i5c3g3lslp6u3v";

		/// <summary>
		/// 创建获勾销毁
		/// </summary>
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

		/// <summary>
		/// 自定义调用的生命周期
		/// </summary>
		private void Awake()
		{
			// Added here and removed in OnDestroy with the same method, so each construction
			// registers the handler once.
			this.buyButton.onClick.Add(this.buyButtonEvent);
			// 通知
			// 购买武器返回
			NotificationCenter.Default.Register("BuyWeaponResult", this, msg =>
			{
				// The request params carry the bought id. The cell re-enables only when both type
				// and id match, so results meant for other cells in the list leave it alone.
				WebSocketRequest request = msg.Source as WebSocketRequest;
				if(this.data != null)
				{
					EquipmentData equipmentData = (EquipmentData)this.data;
					if(equipmentData.type == EquipmentType.Weapon
					   && 
					   equipmentData.id == DictionaryConvert.intValue<string, object>(request.Params, "weaponId"))
					{
						this.touchable = true;
					}
				}
			});
			// 购买护甲返回
			NotificationCenter.Default.Register("BuyArmorResult", this, msg =>
			{
				WebSocketRequest request = msg.Source as WebSocketRequest;
				if(this.data != null)
				{
					EquipmentData equipmentData = (EquipmentData)this.data;
					// Same match as the weapon result, but on Armor type and the "armorId" param.
					if(equipmentData.type == EquipmentType.Armor
					   && 
					   equipmentData.id == DictionaryConvert.intValue<string, object>(request.Params, "armorId"))
					{
						this.touchable = true;
					}
				}
			});
			// 广播
			// 资源数据加载
			NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, msg =>
			{
				// Re-prices on every resource reload, because whether the item is affordable
				// depends on the player's current amounts.
				this.ReloadResource();
			});
		}

		/// <summary>
		/// 刷新资源
		/// </summary>
		private void ReloadResource()
		{
			if(this.data == null)
			{
				return ;
			}
			EquipmentData equipmentdata = this.data as EquipmentData;
			// Any type other than Armor is priced from the weapon shop.
			BattleShopType shopType = BattleShopType.Weapon;
			if(equipmentdata.type == EquipmentType.Armor)
			{
				shopType = BattleShopType.Armor;
			}
			// The first cost entry gets its count overwritten with the shop's count for this shop
			// type and grade, so CheckEnough tests that count rather than the configured one.
			List<object> costConfig = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(equipmentdata.costId);
			Dictionary<string, object> cost = costConfig.dictionaryValue(0);
			int costCount = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(shopType, equipmentdata.grade);
			cost["count"] = costCount;
			ServerErrorCode _error = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(costConfig);
			// 购买按钮
			this.buyButton.text = costCount.toMPString();
			// NO_ERROR means affordable; every other code shows notEnough.
			this.buyButton.resourceEnough.selectedPage = _error == ServerErrorCode.NO_ERROR ? "enough" : "notEnough";
		}

		/// <summary>
		/// 自定义销毁前处理
		/// </summary>
		private void OnDestroy()
		{
			this.buyButton.onClick.Remove(this.buyButtonEvent);
			// 移除监听
			NotificationCenter.Default.RemoveRegister(this);
		}

		/// <summary>
		/// 点击回调
		/// </summary>
		private void buyButtonEvent ()
		{
			if(this.data == null)
			{
				return ;
			}
			// Stays NO_ERROR for a type that is neither Weapon nor Armor, and that case takes the
			// success branch.
			ServerErrorCode _errorCode = ServerErrorCode.NO_ERROR;
			// 请求核心玩法服务器，去购买装备
			EquipmentData equipmentdata = (EquipmentData)this.data;
			if(equipmentdata.type == EquipmentType.Weapon)
			{
				_errorCode = DataHandler<WeaponDataHandler>.Instance.WebBuyWeapon (equipmentdata.id);
			}
			else if (equipmentdata.type == EquipmentType.Armor)
			{
				_errorCode = DataHandler<ArmorDataHandler>.Instance.WebBuyArmor (equipmentdata.id);
			}
			// 购买失败
			if(_errorCode != ServerErrorCode.NO_ERROR)
			{
				// 展示错误
				// 弹窗
				PopupManager.ProcessErrorCode (_errorCode, equipmentdata.costId, this.buyButtonEvent);
			}
			else 
			{
				// Disabling touch blocks repeat clicks until the matching result notification
				// re-enables the cell.
				this.touchable = false;
				// 飞行动画
				EducationNode.educationNode.BuyObjectAnimation(this.iconNode, equipmentdata.GetObjectData);
			}
		}

		/// <summary>
		/// 刷新数据
		/// </summary>
		public void ReloadData (EquipmentData data)
		{
			// data must not be null, because the lines below read it without a check.
			this.data =data;
			
			// 消耗
			ObjectKeyCount resourceKeyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(data.costId);
			// The button icon comes from the object config of the first cost entry's key, which is
			// the resource the price is paid in.
			this.buyButton.icon = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(resourceKeyCount.key).Url;
			// 购买
			this.ReloadResource();
			
			// 图标
			this.iconNode.iconSprite.url = data.GetObjectData.Url;
			
			// 技能星级
			StarGradeNode starGradeNode = (StarGradeNode)this.iconNode.starNode;
			// One star per grade point.
			starGradeNode.list.numItems = data.grade;
			
			// 耐久度
			DurabilityNode durabilityNode = (DurabilityNode)this.iconNode.durabilityNode;
			durabilityNode.updateDurability(data.durability);
			
			// 名字
			this.nameLabel.text = Common.LocalizedStringForKey (data.GetObjectData.Title);
			
			// 伤害 
			AttributeNode attributeNode = (AttributeNode)this.damageNode;
			// Weapons show "damage" and every other type shows "health", each falling back to 0
			// when the config lacks the key.
			if(data.type == EquipmentType.Weapon)
			{
				// 伤害
				 int damage =DictionaryConvert.intValue<string, object>(data.config, "damage", 0);
				attributeNode.status.selectedPage = "Damage";
				attributeNode.valueLabel.text = ObjectConvert.toString(damage, null);
			}
			else 
			{
				int health = DictionaryConvert.intValue<string, object>(data.config, "health", 0);
				attributeNode.status.selectedPage = "Health";
				attributeNode.valueLabel.text = ObjectConvert.toString(health, null);
			}

			// The bullet-cost child is hidden for every item.
			this.costBulletCountNode.visible = false;
		}

		public static WeaponCellNode CreateInstance()
		{
			return (WeaponCellNode)UIPackage.CreateObject("EducationUI", "WeaponCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Indexes 0 to 8 follow the layout order of the package component.
			this.background = (GImage)this.GetChildAt(0);
			this.buyButton = (BuyWeaponButton)this.GetChildAt(1);
			this.iconNode = (WeaponInfoNode)this.GetChildAt(2);
			this.nameLabel = (GTextField)this.GetChildAt(3);
			this.infoButton = (GButton)this.GetChildAt(4);
			this.nameGrounp = (GGroup)this.GetChildAt(5);
			this.damageNode = (GComponent)this.GetChildAt(6);
			this.costBulletCountNode = (GComponent)this.GetChildAt(7);
			this.attributeGrounp = (GGroup)this.GetChildAt(8);
		}
	}
}
