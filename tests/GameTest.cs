// Each test starts the example host on a reset engine; tests run one at a time.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly Host host = new Host();

	protected GameTest()
	{
		Engine.Output = null;
		Engine.Reset();
		// The game's event hub outlives scenes; a test starts with none of the last test's listeners.
		// The same for the device manager, which reads the screen size once.
		foreach (Type t in new[] { typeof(NotificationCenter), typeof(ClassGameManager) })
			t.GetField("m_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
	}

	protected void Launch(int frames = 100)
	{
		host.Start();
		Engine.Step(frames);
	}

	/// <summary>Launches the game and loads level n, as the selector would.</summary>
	protected void StartLevel(int n)
	{
		Launch(5);
		host.Run("load " + n);
		Engine.Step(60);
	}

	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

	public void Dispose()
	{
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}
}

public static class Play
{
	public static void Click(this Host host, string name) { host.Click(Host.Find(name)); }
	public static bool Shown(string name) { GameObject go = GameObject.Find(name); return go != null; }
	public static bool Called(string what) { return Engine.Calls.Exists(c => c.StartsWith(what)); }
}
