/// <summary>
/// One process-wide instance of T, made on first use; OnInit runs once, right after it is made.
/// </summary>
public class SingletonData<T> where T : SingletonData<T>, new()
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
				_instance.OnInit();
			}
			return _instance;
		}
	}

	protected virtual void OnInit()
	{
	}
}
