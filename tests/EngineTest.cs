using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine, with prefs in memory only, and fails when a script raised an error;
/// scenes are built with the helpers below.</summary>
public abstract class EngineTest : System.IDisposable
{
	protected EngineTest()
	{
		Engine.LogToConsole = false;
		Engine.Reset();
	}

	public void Dispose()
	{
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}

	/// <summary>A new object, optionally under a parent, with the given tag.</summary>
	protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A new object holding a component of type T.</summary>
	protected static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	protected static Text TextObject(string name, string text = "")
	{
		Text t = Add<Text>(name);
		t.text = text;
		return t;
	}

	protected static Button ButtonObject(string name, System.Action onClick)
	{
		Button b = Add<Button>(name);
		b.onClick.AddListener(onClick);
		return b;
	}

	protected static void Click(string name) { Assert.True(Engine.Click(GameObject.Find(name)), "could not click " + name); }
}
