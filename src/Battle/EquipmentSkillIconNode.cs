/*
 * Binds the parts of an equipment skill icon from its FairyGUI package layout and exposes its
 * skill id, type and icon. Setting IconUrl loads the image into iconSprite.
 */
using FairyGUI;

namespace Battle
{
	public class EquipmentSkillIconNode : GComponent
	{
		public Controller buffStatus;
		public GLoader bg;
		public GLoader iconSprite;
		public GGroup iconGroup;
		public GGraph mask;
		public Transition animation;
		public const string URL = "ui://14mji3uqtr261h";

		private EquipmentSkillType _type;
		public EquipmentSkillType type {
			get {
				return _type;
			}

			set {
				if(_type == value){
					return;
				}
				_type = value;
			}
		}

		public int equipmentSkillId = 0;

		private string _iconUrl = null;
		public string IconUrl {
			get {
				return _iconUrl;
			}

			set {
				// Equal URLs return early, so the loader is not pointed at the same image again.
				if(_iconUrl == value){
					return;
				}
				_iconUrl = value;
				iconSprite.url = _iconUrl;
			}
		}

		public static EquipmentSkillIconNode CreateInstance ()
		{
			return (EquipmentSkillIconNode)UIPackage.CreateObject ("Battle", "EquipmentSkillIconNode");
		}	
		public override void ConstructFromXML (FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML (xml);

			// Parts are bound by index in package order.
			buffStatus = GetControllerAt (0);
			bg = (GLoader)GetChildAt (0);
			iconSprite = (GLoader)GetChildAt (1);
			iconGroup = (GGroup)GetChildAt (2);
			mask = (GGraph)GetChildAt (3);
			animation = GetTransitionAt (0);
		}
	}
}
