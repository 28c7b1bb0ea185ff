/// <summary>
/// The armors sold in the battle shop (armor.json), bought through Armor/buyArmor.
/// </summary>
public class ArmorDataHandler : EquipmentDataHandler<ArmorDataHandler>
{
	protected override void OnInit()
	{
		SetKind("armor.json", EquipmentType.Armor, BattleShopType.Armor, "Armor");
	}

	public ServerErrorCode WebBuyArmor(int armorId)
	{
		return WebBuy(armorId);
	}
}
