// Stand-in for FairyGUI.GoWrapper: holds an engine object (a Spine animation) inside the UI tree.
using UnityEngine;

namespace FairyGUI
{
	public class GoWrapper
	{
		public GameObject wrapTarget { get; private set; }

		public GoWrapper(GameObject go)
		{
			wrapTarget = go;
		}

		/// <summary>Destroys the wrapped object: it is no longer active.</summary>
		public void Dispose()
		{
			if (wrapTarget != null)
				wrapTarget.SetActive(false);
			wrapTarget = null;
		}
	}
}
