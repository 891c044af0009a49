/*
 * Base for every test class here. Its constructor resets the host and sends console output to a
 * private log. Dispose restores the console and fails the test if any logged line reports a
 * message with no receiver. The attribute below runs tests one at a time, because the host, the
 * console and the game's statics are shared. The helpers build named objects at a position,
 * optionally under a parent, and read a part's powered state or a sprite's alpha.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh and fails if any message found no receiver.
/// </summary>
public class GameTest : IDisposable {
	protected StringWriter log = new StringWriter();
	private TextWriter console = Console.Out;

	public GameTest () {
		Host.Reset();
		Console.SetOut(log);
	}

	public void Dispose () {
		Console.SetOut(console);
		Assert.DoesNotContain("has no receiver", log.ToString());
	}

	protected static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		return parent == null ? Level.Make(name, x, y, 0) : Level.Make(name, parent, x, y, 0);
	}

	/// <summary>
	/// Every typed part gets a SpriteRenderer and a BoxCollider2D, so it can be drawn and hit by
	/// clicks.
	/// </summary>
	protected static T Make<T> (string name, float x = 0, float y = 0, GameObject parent = null) where T : Component, new() {
		GameObject made = Make(name, x, y, parent);
		made.AddComponent<SpriteRenderer>();
		made.AddComponent<BoxCollider2D>();
		return made.AddComponent<T>();
	}

	protected static GameObject Fader () {
		GameObject fader = Make("LevelFader");
		fader.AddComponent<SpriteRenderer>();
		fader.AddComponent<FaderControl>();
		return fader;
	}

	protected static bool On (GameObject part) {
		return part.GetComponent<BasePoweredCompontent>().getState();
	}

	protected static float Alpha (GameObject target) {
		return target.GetComponent<SpriteRenderer>().color.a;
	}
}
