// Stand-in for FairyGUI.GLabel: a component with a title and icon, shown by its "title" and "icon"
// children when it has them.
using UnityEngine;

namespace FairyGUI
{
	public class GLabel : GComponent
	{
		protected GObject _titleObject;
		protected GObject _iconObject;
		string _title = string.Empty;
		string _icon;

		public string title
		{
			get { return _titleObject != null ? _titleObject.text : _title; }
			set
			{
				_title = value ?? string.Empty;
				if (_titleObject != null)
					_titleObject.text = _title;
			}
		}

		public override string text
		{
			get { return title; }
			set { title = value; }
		}

		public override string icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				if (_iconObject != null)
					_iconObject.icon = value;
			}
		}

		public Color titleColor
		{
			get { var t = _titleObject as GTextField; return t != null ? t.color : Color.black; }
			set { var t = _titleObject as GTextField; if (t != null) t.color = value; }
		}

		public override void ConstructFromXML(Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			_titleObject = GetChild("title");
			_iconObject = GetChild("icon");
		}
	}
}
