// Stand-in for UnityEngine.AudioClip: sound is not played here, a clip is a named placeholder that
// lasts a placeholder second.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}
