/*
 * Shows one owned item as a card with its icon, localized title, count and description, and opens
 * a use window from its button. Assigning ItemData stores the item and redraws the card in one
 * step. Build order matters here: base construction binds the child fields by index in
 * ConstructFromXML, and only then does Awake hook the button and a data-reload notification.
 * Dispose unregisters the notification before the base tears the component down.
 */
using CommonUI;
using FairyGUI;
using GameLib.NotificationCenter;

namespace BackpackUI
{
	public class BuffCellNode : GComponent
	{
		public GImage		bg			;
		public GTextField   nameLabel   ;
		public GButton      infoButton  ;
		public GTextField   skillInfo   ;
		public GImage       itemBg      ;
		public GComponent   iconNode    ;
		public GButton      useButton   ;
		public GTextField   countLabel  ;
		public const string URL         = "ui://kyu0yrzcv5a53";

		private ItemData _itemData;

		public ItemData ItemData
		{
			get
			{
				return _itemData;
			}
			set
			{
				_itemData = value;
				// Redraws right after storing. A null value stops early in Reload, so the previous
				// texts and icon stay on screen.
				Reload ();
			}
		}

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
			useButton.onClick.Add (UseBtnEvent);

			// A data reload turns touch back on only while no item is bound; once an item is
			// bound, the message is ignored.
			NotificationCenter.Default.Register (ItemNotification.DataReload, this, msg => {
				if( _itemData != null ) {
					return;
				}
				touchable = true;
			});
		}

		private void OnDestroy ()
		{
			_itemData = null;

			NotificationCenter.Default.RemoveRegister (this);
		}

		private void Reload ()
		{
			if (_itemData == null) {
				return;
			}

			(iconNode as ItemIconNode).icon.url = _itemData.GetObjectData.Url;

			nameLabel.text = Common.LocalizedStringForKey (_itemData.GetObjectData.Title, true);
			// A Count of 3 shows "X3".
			countLabel.text = string.Format ("X{0}", _itemData.Count);

			// The description comes from the "item" object config looked up by the item's Id, not
			// from GetObjectData as the title does.
			skillInfo.text = Common.LocalizedStringForKey (ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig ("item", _itemData.Id).Desc, true);
		}

		private void UseBtnEvent()
		{
			// The window gets whatever item is bound at the moment of the click, which is null if
			// none was ever set.
			var window = new UsingCardWindow (_itemData);
			SingletonData<PopupManager>.Instance.ShowWindow (window);
		}

		public static BuffCellNode CreateInstance()
		{
			return (BuffCellNode)UIPackage.CreateObject("BackpackUI", "BuffCellNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// These indices must follow the child order in the package layout; if the layout
			// changes, these casts fail.
			bg           = (GImage)GetChildAt(0);
			nameLabel    = (GTextField)GetChildAt(1);
			infoButton   = (GButton)GetChildAt(2);
			skillInfo    = (GTextField)GetChildAt(3);
			itemBg       = (GImage)GetChildAt(4);
			iconNode     = (GComponent)GetChildAt(5);
			useButton    = (GButton)GetChildAt(6);
			countLabel   = (GTextField)GetChildAt(7);
		}
	}
}
