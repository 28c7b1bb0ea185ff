using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// The UI packages a window needs: added when the source is made, removed by RemovePackage once no
/// other source uses them. A package that was added before any source used it (a common package)
/// stays. splitPackage tells that the package's art sits apart from its description; art is not
/// loaded here.
/// </summary>
public class BaseUISource
{
	private static readonly Dictionary<string, int> _useCounts = new Dictionary<string, int>();

	private readonly string[] _names;

	private bool _removed;

	public BaseUISource(bool splitPackage, params string[] names)
	{
		_names = names;
		foreach (string name in _names)
		{
			int count;
			if (!_useCounts.TryGetValue(name, out count))
			{
				if (UIPackage.GetByName(name) != null)
				{
					continue;
				}
				UIPackage.AddPackage(name);
			}
			_useCounts[name] = count + 1;
		}
	}

	public void RemovePackage()
	{
		if (_removed)
		{
			return;
		}
		_removed = true;
		foreach (string name in _names)
		{
			int count;
			if (!_useCounts.TryGetValue(name, out count))
			{
				continue;
			}
			if (count > 1)
			{
				_useCounts[name] = count - 1;
			}
			else
			{
				_useCounts.Remove(name);
				UIPackage.RemovePackage(name);
			}
		}
	}
}
