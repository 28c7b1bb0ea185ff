// Stand-in for DOTween's eases (DG.Tweening): the curves the game names.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset,
		Linear,
		InOutSine,
		OutQuad,
		OutQuart
	}
}
