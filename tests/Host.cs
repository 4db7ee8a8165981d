// The host's part of Unity for the tests: a fresh engine per test, objects as a scene would
// hold them, and the game's log.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Engine.Reset();
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
	}

	/// <summary>A scene object with these components, under parent when one is given.</summary>
	protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		var g = new GameObject(name, components);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	protected static T Make<T>(string name, GameObject parent = null) where T : Component
		=> Make(name, parent, typeof(T)).GetComponent<T>();

	protected static TextAsset Table(params (string id, string[] lines)[] texts)
	{
		string xml = "<string_table><texts>";
		foreach (var t in texts)
			xml += "<text id=\"" + t.id + "\"><lines><line>" + string.Join("</line><line>", t.lines) + "</line></lines></text>";
		return new TextAsset(xml + "</texts></string_table>");
	}
}
