/*
 * Holds the winner badge: a status page chosen by HeroNode's side, two labels and an icon. Awake
 * records the children's starting positions. ReloadView, called when HeroNode reloads its view,
 * puts the children back at scale 1 and at those positions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace Battle
{
	public class WinnerNode : GComponent
	{
		private Vector2 _starOriginalXY;
		private Vector2 _rightOriginalXY;
		private Vector2 _leftOriginalXY;
		public Controller status;
		public GTextField rightLabel;
		public GImage iconNode;
		public GTextField leftLabel;
		public const string URL = "ui://14mji3uqhnvj2a";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
		}

		public override void Dispose()
		{
			OnDestroy();
			base.Dispose();
		}

		private void OnDestroy()
		{
		}

		private void Awake()
		{
			// These are read after base.ConstructFromResource has bound the children, and they are
			// the positions ReloadView restores.
			_starOriginalXY = this.iconNode.xy;
			_rightOriginalXY = this.rightLabel.xy;
			_leftOriginalXY = this.leftLabel.xy;
		}

		public void ReloadView()
		{
			// Undoes any scale and move applied to the badge parts since Awake.
			this.rightLabel.SetScale(1f, 1f);
			this.leftLabel.SetScale(1f, 1f);
			this.iconNode.SetScale(1f, 1f);

			this.rightLabel.xy = this._rightOriginalXY;
			this.leftLabel.xy = this._leftOriginalXY;
			this.iconNode.xy = this._starOriginalXY;
		}

		public static WinnerNode CreateInstance()
		{
			return (WinnerNode)UIPackage.CreateObject("Battle", "WinnerNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			rightLabel = (GTextField)GetChildAt(0);
			iconNode = (GImage)GetChildAt(1);
			leftLabel = (GTextField)GetChildAt(2);
		}
	}
}
