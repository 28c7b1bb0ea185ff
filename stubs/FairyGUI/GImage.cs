// Stand-in for FairyGUI.GImage: an image of the package; art is a blank placeholder.
using UnityEngine;

namespace FairyGUI
{
	public class GImage : GObject
	{
		public Color color = Color.white;
		public NTexture texture;
	}
}
