/*
 * Button for a battle prop slot, with a status controller, a background, an icon loader and an
 * empty-slot image, all bound by child index. IconURL pushes a new address into the loader only
 * when it differs from the stored one; type is only stored.
 */
using FairyGUI;

namespace Battle
{
	public class PropButton : GButton
	{
		public Controller status;
		public GImage     bg			;
		public GLoader    iconNode		;
		public GImage     nullIcon		;
		public const string URL = "ui://14mji3uqtr261f";

		private PropType  _type;
		private string    _iconUrl;

		public PropType type { 
			get {
				return _type;
			}
			set {
				if (_type == value)
					return;

				_type = value;
			}
		}
			
		public string IconURL { 
			get {
				return _iconUrl;
			}
			set {
				if (_iconUrl == value)
					return;

				_iconUrl = value;
				iconNode.url = _iconUrl;
			}
		}

		public static PropButton CreateInstance()
		{
			return (PropButton)UIPackage.CreateObject("Battle", "PropButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The controller and the children are bound by position, so they must follow the
			// package order.
			status       = GetControllerAt(0);
			bg           = (GImage)GetChildAt(0);
			iconNode     = (GLoader)GetChildAt(1);
			nullIcon     = (GImage)GetChildAt(2);
		}
	}
}
