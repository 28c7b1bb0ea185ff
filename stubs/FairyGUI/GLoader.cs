// Stand-in for FairyGUI.GLoader: shows the picture or item at its url; the url is kept, art is not
// loaded.
using UnityEngine;

namespace FairyGUI
{
	public class GLoader : GObject
	{
		public Color color = Color.white;
		public NTexture texture;
		public bool playing = true;

		public string url { get; set; }

		public override string icon
		{
			get { return url; }
			set { url = value; }
		}
	}
}
