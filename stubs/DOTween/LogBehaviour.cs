// Stand-in for DOTween's log setting (DG.Tweening).
namespace DG.Tweening
{
	public enum LogBehaviour
	{
		Default,
		Verbose,
		ErrorsOnly
	}
}
