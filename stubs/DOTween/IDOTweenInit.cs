// Stand-in for DOTween's init settings (DG.Tweening): capacities mean nothing here.
namespace DG.Tweening
{
	public interface IDOTweenInit
	{
		IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
	}
}
