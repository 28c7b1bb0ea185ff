using FairyGUI;

namespace Battle
{
	/// <summary>
	/// The place of a hero's animation on either side of its HeroNode.
	/// </summary>
	public class HeroAnimeNode : GComponent
	{
		public const string URL = "ui://14mji3uqhanind1";
	}
}
