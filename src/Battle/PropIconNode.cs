/*
 * Icon for a prop in battle, pairing a buff-status controller with background and icon loaders.
 * Setting IconUrl to the same string does nothing; a new string is stored and passed to
 * iconSprite. type is only kept for callers to read.
 */
using FairyGUI;

namespace Battle
{
	public class PropIconNode : GComponent
	{
		public Controller buffStatus;
		public GLoader    bg		;
		public GLoader    iconSprite		;
		public const string URL = "ui://14mji3uqtr261h";

		private PropType _type;
		private string   _iconUrl;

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

		public string IconUrl { 
			get {
				return _iconUrl;
			}
			set {
				if (_iconUrl == value)
					return;
				
				_iconUrl = value;
				iconSprite.url = _iconUrl;
			}
		}

		public static PropIconNode CreateInstance()
		{
			return (PropIconNode)UIPackage.CreateObject("Battle", "PropIconNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller index 0 and child indices 0 and 1 must match the package layout.
			buffStatus       = GetControllerAt(0);
			bg                = (GLoader)GetChildAt(0);
			iconSprite        = (GLoader)GetChildAt(1);
		}
	}
}
