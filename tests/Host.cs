// The host's part of Unity for the tests: a fresh engine and fresh game statics per test (as at
// a new start of the program), objects as a scene would hold them, and the game's log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();

	static readonly List<(FieldInfo field, object value)> statics = typeof(DuckCreator).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object v) => v is Array a ? a.Clone() : v is IList l && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), l) : v;

	protected GameTest()
	{
		foreach (var s in statics) s.field.SetValue(null, Copy(s.value));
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

	/// <summary>Saves a duck as creation would; a dressed one has hair 1, eye 2, texture 1, hat 2,
	/// costume 1 and body colour (0.5, 0.25, 1).</summary>
	protected static void SaveDuck(string name, float runExp = 0, bool dressed = false)
	{
		DuckCreator.currentSelectName = name;
		DuckCreator.currentSelectHair = DuckCreator.currentSelectTexture = DuckCreator.currentSelectcostume = dressed ? 1 : 0;
		DuckCreator.currentSelectHat = dressed ? 2 : 0;
		DuckCreator.currentSelectEye = dressed ? 2 : 1;
		DuckCreator.currentSelectBodyColor = dressed ? "0.5,0.25,1,1" : "1,1,1,1";
		DuckCreator.currentSelectEyecolor = DuckCreator.currentSelecttextureColor = "1,1,1,1";
		DuckCreator.currentExpRun = runExp;
		DuckCreator.saveToPlayerPrefs();
	}

	protected static TextAsset Table(params (string id, string[] lines)[] texts)
	{
		string xml = "<string_table><texts>";
		foreach (var t in texts)
			xml += "<text id=\"" + t.id + "\"><lines><line>" + string.Join("</line><line>", t.lines) + "</line></lines></text>";
		return new TextAsset(xml + "</texts></string_table>");
	}
}
