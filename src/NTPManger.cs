using System;
using UnityEngine;

/// <summary>
/// The server's clock in seconds. Each server answer sets it, and between answers it advances with
/// the game clock; before the first answer it is the device's clock.
/// </summary>
public class NTPManger : SingletonData<NTPManger>
{
	private bool _synced;

	private int _serverTime;

	private float _setAt;

	public int time
	{
		get
		{
			if (!_synced)
			{
				return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			return _serverTime + (int)(Time.time - _setAt);
		}
	}

	/// <summary>
	/// When the next day starts (UTC), in the same seconds as time.
	/// </summary>
	public int ZeroTimeStamp
	{
		get { return (time / 86400 + 1) * 86400; }
	}

	public void SetServerTime(int serverTime)
	{
		_serverTime = serverTime;
		_setAt = Time.time;
		_synced = true;
	}
}
