/// <summary>
/// The weapons sold in the battle shop (weapon.json), bought through Weapon/buyWeapon.
/// </summary>
public class WeaponDataHandler : EquipmentDataHandler<WeaponDataHandler>
{
	protected override void OnInit()
	{
		SetKind("weapon.json", EquipmentType.Weapon, BattleShopType.Weapon, "Weapon");
	}

	public ServerErrorCode WebBuyWeapon(int weaponId)
	{
		return WebBuy(weaponId);
	}
}
