using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A pool that takes back the pooled objects it gave out.
	/// </summary>
	public interface IObjectPool
	{
		void ReturnToPool(GObject obj);
	}
}
