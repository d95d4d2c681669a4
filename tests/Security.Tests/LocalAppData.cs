using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Security.Tests
{
	/// <summary>
	/// Points the user's local application data, where HardDiscContainer writes, at a new
	/// temporary folder before any test runs.
	/// </summary>
	internal static class LocalAppData
	{
		[ModuleInitializer]
		internal static void PointAtTemporaryFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "Security.Tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			Environment.SetEnvironmentVariable("LOCALAPPDATA", folder);
		}
	}
}
