/*
 * String keys shared by config reads, player tables and request parameters, so every reader and
 * writer uses one spelling.
 */
namespace GameLib.Service
{
	/// <summary>
	/// Keys of the config files, the player's tables and the request params.
	/// </summary>
	public static class Key
	{
		public const string Config = "config";
		/// <summary>
		/// Matches the "main" section that GiftPackDataHandler and GuideDataHandler read from the
		/// player's tables.
		/// </summary>
		public const string Main = "main";
		/// <summary>
		/// Matches the field of the server's answer that IAPManager hands to
		/// ModuleManager.SetObjects.
		/// </summary>
		public const string ChangeObject = "changeObject";
		public const string List = "list";
		public const string BountyId = "bountyId";
		public const string SlotId = "slotId";
		public const string SpeedUpType = "speedUpType";
		public const string OpenCount = "openCount";
		public const string Sequence = "sequence";
		public const string LoopStart = "loopStart";
		public const string LoopEnd = "loopEnd";
		public const string End = "end";
		/// <summary>
		/// Changing any of these values breaks every reader that still uses the old spelling.
		/// </summary>
		public const string DailyViewAdSpeedUpLimit = "dailyViewAdSpeedUpLimit";
		public const string MinLevel = "minLevel";
		public const string MaxLevel = "maxLevel";
		public const string WeaponGrade = "weaponGrade";
		public const string ArmorGrade = "armorGrade";
		public const string PropGrade = "propGrade";
		public const string WeaponPrice = "weaponPrice";
		public const string ArmorPrice = "armorPrice";
		public const string PropPrice = "propPrice";
		public const string WeaponPriceRatio = "weaponPriceRatio";
		public const string ArmorPriceRatio = "armorPriceRatio";
		public const string PropPriceRatio = "propPriceRatio";
	}
}
