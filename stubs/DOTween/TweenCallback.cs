// Stand-in for DOTween's callback and ease delegates (DG.Tweening).
namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);
}
