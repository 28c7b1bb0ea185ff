// Stand-in for FairyGUI.GMovieClip: a frame animation; frames are art and are not played.
namespace FairyGUI
{
	public class GMovieClip : GObject
	{
		public bool playing = true;
		public int frame;
	}
}
