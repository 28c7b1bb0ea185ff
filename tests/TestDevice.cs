using System;
using System.IO;
using System.Runtime.CompilerServices;

static class TestDevice
{
	/// <summary>
	/// Each test run starts on a device with nothing saved.
	/// </summary>
	[ModuleInitializer]
	internal static void NewDataFolder()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "EducationUI-tests-" + Guid.NewGuid().ToString("N")));
	}
}
