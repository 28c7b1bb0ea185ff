// Stand-in for UnityEngine.AudioClip: sound is not played here, a clip is a named placeholder.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
