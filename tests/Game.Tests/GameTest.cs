using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's statics are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh server stand-in on a free loopback port, PlayerPrefs in a temporary
/// file, an empty engine and the console host with its scenes, as the start joins them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly HttpListener server;
	protected readonly string serverUrl;
	readonly string prefsFile;
	readonly StringWriter screen = new StringWriter();
	protected readonly Host host;

	protected GameTest()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		server = GameServer.Server.Start(prefix);
		serverUrl = prefix.TrimEnd('/');
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", serverUrl);
		prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
		Engine.Reset();
		ResetSession();
		host = new Host(screen);
	}

	static Dictionary<FieldInfo, object> session;

	/// <summary>GAME_Status's session statics back to how the first test found them, as at a new start.</summary>
	protected static void ResetSession()
	{
		if (session == null)
		{
			session = new Dictionary<FieldInfo, object>();
			foreach (FieldInfo f in typeof(GAME_Status).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (!f.IsLiteral && !f.IsInitOnly)
					session[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> f in session)
			f.Key.SetValue(null, f.Value);
	}

	/// <summary>Runs the host's commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		screen.GetStringBuilder().Clear();
		foreach (string command in commands)
			host.Execute(command);
		return screen.ToString();
	}

	/// <summary>What `show` prints now.</summary>
	protected string Show()
	{
		return Run("show");
	}

	public void Dispose()
	{
		Engine.Reset();
		server.Close();
		File.Delete(prefsFile);
	}
}
