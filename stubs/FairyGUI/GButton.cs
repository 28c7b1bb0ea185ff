// Stand-in for FairyGUI.GButton: a component with a title and icon (shown by its "title" and "icon"
// children when it has them) that a click selects in check and radio modes.
using UnityEngine;

namespace FairyGUI
{
	public class GButton : GComponent
	{
		public ButtonMode mode;
		public bool changeStateOnClick = true;
		public AudioClip sound;
		public EventListener onChanged;

		protected GObject _titleObject;
		protected GObject _iconObject;
		string _title = string.Empty;
		string _icon;
		bool _selected;

		public GButton()
		{
			onChanged = new EventListener(this, "onChanged");
			onClick.Add(OnClickSelf);
		}

		public string title
		{
			get { return _title; }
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

		/// <summary>
		/// This is only stored in this stub, while FairyGUI sets the font size of the title text
		/// field.
		/// </summary>
		public int titleFontSize { get; set; }

		public Color titleColor
		{
			get { var t = _titleObject as GTextField; return t != null ? t.color : Color.black; }
			set { var t = _titleObject as GTextField; if (t != null) t.color = value; }
		}

		public bool selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				var c = GetController("button");
				if (c != null && c.HasPage(value ? "down" : "up"))
					c.selectedPage = value ? "down" : "up";
			}
		}

		/// <summary>
		/// downEffect is ignored in this stub, unlike FairyGUI, which first shows the button
		/// pressed in common mode.
		/// </summary>
		public void FireClick(bool downEffect, bool clickCall = false)
		{
			if (clickCall)
				onClick.Call();
		}

		public override void ConstructFromXML(Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			_titleObject = GetChild("title");
			_iconObject = GetChild("icon");
			if (_titleObject != null && _titleObject.text != string.Empty && _title == string.Empty)
				_title = _titleObject.text;
			string m = xml.GetAttribute("mode");
			if (m == "Check")
				mode = ButtonMode.Check;
			else if (m == "Radio")
				mode = ButtonMode.Radio;
		}

		void OnClickSelf()
		{
			if (!changeStateOnClick)
				return;
			if (mode == ButtonMode.Check)
			{
				selected = !_selected;
				onChanged.Call();
			}
			else if (mode == ButtonMode.Radio && !_selected)
			{
				selected = true;
				onChanged.Call();
			}
		}
	}
}
