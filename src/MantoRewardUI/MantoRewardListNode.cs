/*
 * After the base XML build, keeps the child named "list" as a GList for the package item at URL.
 */
using FairyGUI;

namespace MantoRewardUI
{
	public class MantoRewardListNode : GComponent
	{
		public const string URL = "ui://m4rw0d01list";

		public GList list;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			list = (GList)GetChild("list");
		}
	}
}
