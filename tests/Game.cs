using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's game afresh and drives it through the host's own commands.
public abstract class Game : IDisposable {
	protected Game() { Scenes.Start(); Run("frames 2"); }
	/// <summary>
	/// A test fails at disposal if the engine logged any error while it ran.
	/// </summary>
	public void Dispose() { Assert.Empty(Engine.errors); }
	protected static string Run(params string[] lines) { return string.Concat(lines.Select(Program.Do)); }
	protected static bool Shows(string text) { return GUI.last.Any(c => c.text.Trim() == text); }
	protected static MainMenu Menu { get { return GameObject.Find("menu").GetComponent<MainMenu>(); } }
}
