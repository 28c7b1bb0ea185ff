/*
 * Wraps a hero avatar whose icon child is a ForemanAvatarNode, and passes grade, level and icon
 * URL through to it. Each setter skips equal values. UpdateScale mirrors the whole node while
 * keeping the level text readable.
 */
using FairyGUI;
using UnityEngine;
using CommonUI;
namespace Battle
{
	public class HeroAvatarNode : GComponent
	{
		public Controller status;
		public GComponent iconNode;
		public GImage deathIcon;
		public GImage coverIcon;
		public const string URL = "ui://14mji3uqjla37";

		private int _grade = -1;
		/// <summary>
		/// Starts at -1, so the first real grade always reaches starNode.reload.
		/// </summary>
		public int Grade {
			get {
				return _grade;
			}

			set {
				if(_grade == value){
					return;
				}
				_grade = value;
				// Each setter casts iconNode to ForemanAvatarNode, which the package layout must
				// supply at child 0.
				ForemanAvatarNode foremanAvatarNode = iconNode as ForemanAvatarNode;
				foremanAvatarNode.starNode.reload (_grade);
			}
		}

		private int _level = 1;
		public int Level {
			get {
				return _level;
			}

			set {
				if(_level == value){
					return;
				}
				_level = value;
				ForemanAvatarNode foremanAvatarNode = iconNode as ForemanAvatarNode;
				foremanAvatarNode.levelNode.text = ObjectConvert.toString (_level);
			}
		}

		string _iconUrl = null;
		public string IconURL {
			get {
				return _iconUrl;
			}

			set {
				if(_iconUrl == value){
					return;
				}
				_iconUrl = value;
				ForemanAvatarNode foremanAvatarNode = iconNode as ForemanAvatarNode;
				foremanAvatarNode.avatarIcon.url = _iconUrl;
			}
		}

		public void UpdateScale(float scalex, float scaley){
			this.scale = new Vector2 (scalex, scaley);
			ForemanAvatarNode foremanAvatarNode = iconNode as ForemanAvatarNode;
			float labelScaleX = foremanAvatarNode.levelNode.scaleX;
			// The label's scaleX sign is forced to match the node's, so the two flips cancel. For
			// example, scale (-1, 1) turns a label scaleX of 1 into -1, and the text still reads
			// left to right.
			if (this.scaleX >= 0) {
				if (labelScaleX < 0) {
					labelScaleX *= -1f;
				}
			} else {
				if (labelScaleX >= 0) {
					labelScaleX *= -1f;
				}
			}
			foremanAvatarNode.levelNode.scaleX = labelScaleX;
		}
		public static HeroAvatarNode CreateInstance ()
		{
			return (HeroAvatarNode)UIPackage.CreateObject ("Battle", "HeroAvatarNode");
		}	
		public override void ConstructFromXML (FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML (xml);

			status = GetControllerAt (0);
			iconNode = (GComponent)GetChildAt (0);
			deathIcon = (GImage)GetChildAt (1);
			coverIcon = (GImage)GetChildAt (2);
		}
	}
}
