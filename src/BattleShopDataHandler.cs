/*
 * Works out what the in-battle shop offers and what it charges, from the battleShop.json config.
 * Each public method first picks the config entry whose minimum and maximum levels bracket the
 * current user level, then reads a grade or base price from it. Offer lists come from the weapon,
 * armor and prop handlers' config lists, filtered to items at or below that grade. Prices scale a
 * base price by the ratio for the item's grade over the ratio for grade 1, both read from the
 * priceRatio table keyed by grade as a string.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLib.Service;

//========================================================================================================================================
// 遊戲戰鬥商店資料解析器
//========================================================================================================================================
sealed class BattleShopDataHandler : DataHandler<BattleShopDataHandler>
{
	//----------------------------------------------------------------------
	public BattleShopDataHandler()
	{
		_configRelativeURL = "battleShop.json";	
	    LoadConfig();
	}

	//----------------------------------------------------------------------
    public EquipmentData[] GetWeaponOrArmorConfigDatas(EquipmentType type)
    {
	    var userlLevel = UserDataHandler.Instance.GameUserData.userLevel;
		
		var tempCommodity = DictionaryConvert.listValue<string, System.Object>(_config, "commodity", null);
		// Takes the first commodity entry whose inclusive level range holds the user level, so a
		// user at level 10 matches an entry with min 10 and max 19.
		var userCommodity = ObjectConvert.toDictionary(tempCommodity.Find(x => {
			var data = ObjectConvert.toDictionary(x, null);
			var minLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MinLevel, 0);
            var maxLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MaxLevel, 0);
			return userlLevel >= minLevel && userlLevel <= maxLevel;
		}), null);
		
		var grade = DictionaryConvert.intValue<string, System.Object>(userCommodity, Key.WeaponGrade, 0);
		// Weapon grade is the default, so any type other than Armor reads WeaponGrade.
		if(type == EquipmentType.Armor)
			grade = DictionaryConvert.intValue<string, System.Object>(userCommodity, Key.ArmorGrade, 0);

		if(type == EquipmentType.Weapon)
		{
			var configWeapons = DataHandler<WeaponDataHandler>.Instance.GetConfigDatasList();
			// Keeps every weapon whose grade is at or below the bracket grade, so grade 3 also
			// offers lower-grade items.
			return configWeapons.FindAll(x => x.grade <= grade).ToArray();	
		}

		// Reached for Armor and for any other type that is not Weapon.
		var configArmors = DataHandler<ArmorDataHandler>.Instance.GetConfigDatasList();
		return configArmors.FindAll(x => x.grade <= grade).ToArray();	
    }
	
	//----------------------------------------------------------------------
	public PropData[] GetPropDatas()
    {
	    var userlLevel = UserDataHandler.Instance.GameUserData.userLevel;
		
		var tempCommodity = DictionaryConvert.listValue<string, System.Object>(_config, "commodity", null);
		var userCommodity = ObjectConvert.toDictionary(tempCommodity.Find(x => {
			var data = ObjectConvert.toDictionary(x, null);
			var minLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MinLevel, 0);
            var maxLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MaxLevel, 0);
			return userlLevel >= minLevel && userlLevel <= maxLevel;
		}), null);
		
		// Props use the same level bracket as equipment but their own grade key.
		var grade = DictionaryConvert.intValue<string, System.Object>(userCommodity, Key.PropGrade, 0);
		var configProps = DataHandler<PropDataHandler>.Instance.GetConfigDatasList();
		return configProps.FindAll(x => x.grade <= grade).ToArray();
    }
	
	//----------------------------------------------------------------------
    public int GetCostCount(BattleShopType type, int grade)
    {
		var userlLevel = UserDataHandler.Instance.GameUserData.userLevel;

		var basicPriceTempData = DictionaryConvert.listValue<string, System.Object>(_config, "basicPrice", null);
		var basicPriceData = ObjectConvert.toDictionary(basicPriceTempData.Find(x => {
			var data = ObjectConvert.toDictionary(x, null);
			var minLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MinLevel, 0);
            var maxLevel = DictionaryConvert.intValue<string, System.Object>(data, Key.MaxLevel, 0);
			return userlLevel >= minLevel && userlLevel <= maxLevel;
		}), null);

		// Base price comes from the level-bracket basicPrice table; WeaponPrice is the default for
		// any shop type other than Armor or Prop.
		var basicPrice = DictionaryConvert.intValue<string, System.Object>(basicPriceData, Key.WeaponPrice, 0);
		if(type == BattleShopType.Armor)
			basicPrice = DictionaryConvert.intValue<string, System.Object>(basicPriceData, Key.ArmorPrice, 0);
		else if(type == BattleShopType.Prop)
			basicPrice = DictionaryConvert.intValue<string, System.Object>(basicPriceData, Key.PropPrice, 0);

		var priceRatioData = GetPriceRatio(grade);
		// The grade 1 ratio is the reference that the chosen grade's ratio is divided by.
		var basicPriceRatioData = GetPriceRatio(1);

		var basicPriceRatio = DictionaryConvert.intValue<string, System.Object>(basicPriceRatioData, Key.WeaponPriceRatio, 0);
		if(type == BattleShopType.Armor)
			basicPriceRatio = DictionaryConvert.intValue<string, System.Object>(basicPriceRatioData, Key.ArmorPriceRatio, 0);
		else if(type == BattleShopType.Prop)
			basicPriceRatio = DictionaryConvert.intValue<string, System.Object>(basicPriceRatioData, Key.PropPriceRatio, 0);

		var priceRatio = DictionaryConvert.intValue<string, System.Object>(priceRatioData, Key.WeaponPriceRatio, 0);
		if(type == BattleShopType.Armor)
			priceRatio = DictionaryConvert.intValue<string, System.Object>(priceRatioData, Key.ArmorPriceRatio, 0);
		else if(type == BattleShopType.Prop)
			priceRatio = DictionaryConvert.intValue<string, System.Object>(priceRatioData, Key.PropPriceRatio, 0);

		// For example a base price of 30, a grade ratio of 125 and a grade 1 ratio of 100 give
		// 37.5, which rounds up to 38; the float casts keep the fraction until the rounding.
		float cost = (float)basicPrice * (float)priceRatio / basicPriceRatio;
        return Mathf.CeilToInt(cost);
    }

	/// <summary>
	/// Looks up the priceRatio table by the grade turned into a string key.
	/// </summary>
	private Dictionary<string, System.Object> GetPriceRatio(int grade)
	{
		var priceRatioTempData = DictionaryConvert.dictionaryValue<string, System.Object>(_config, "priceRatio");
		return DictionaryConvert.dictionaryValue<string, System.Object>(priceRatioTempData, ObjectConvert.toString(grade));
	}
}
