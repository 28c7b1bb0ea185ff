// Stand-in for DOTween's update types (DG.Tweening): every tween here advances on the engine's frame.
namespace DG.Tweening
{
	public enum UpdateType
	{
		Normal,
		Late,
		Fixed,
		Manual
	}
}
