// The host's part of Unity for the tests: a fresh engine and fresh game statics per test (as at
// a new start of the program), objects as a scene would hold them, and the game's log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();
	/// <summary>Exceptions the engine caught in the game's callbacks.</summary>
	protected readonly List<string> errors = new List<string>();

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
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.logMessageReceived += (message, stack, type) =>
		{
			log.Add(message);
			if (type == LogType.Exception) errors.Add(message + stack);
		};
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
	protected static void SaveDuck(string name, float runExp = 0, float energyExp = 0, bool dressed = false)
	{
		DuckCreator.currentSelectName = name;
		DuckCreator.currentSelectHair = DuckCreator.currentSelectTexture = DuckCreator.currentSelectcostume = dressed ? 1 : 0;
		DuckCreator.currentSelectHat = dressed ? 2 : 0;
		DuckCreator.currentSelectEye = dressed ? 2 : 1;
		DuckCreator.currentSelectBodyColor = dressed ? "0.5,0.25,1,1" : "1,1,1,1";
		DuckCreator.currentSelectEyecolor = DuckCreator.currentSelecttextureColor = "1,1,1,1";
		DuckCreator.currentExpRun = runExp;
		DuckCreator.currentExpEn = energyExp;
		DuckCreator.saveToPlayerPrefs();
	}

	/// <summary>The main camera at z -10, with these components besides the Camera.</summary>
	protected static GameObject MainCamera(params Type[] types)
	{
		GameObject cam = Make("Main Camera", null, types.Prepend(typeof(Camera)).ToArray());
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	/// <summary>A DuckMaster rig from its prefab view, drawing the duck of this slot ("9999": an NPC).</summary>
	protected static GameObject Duck(string saveIndex, string name = "DuckMaster")
	{
		var duck = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("duck_animator/_pref/DuckMaster"));
		duck.GetComponent<DuckSpriteManagement>().saveIndex = saveIndex;
		duck.name = name;
		return duck;
	}

	/// <summary>The item grid of the shop and of duck creation, with its button prefab.</summary>
	protected static CreateItemDisplay Grid(GameObject host, string items)
	{
		GameObject button = Engine.Prefab(() =>
		{
			var b = Make<ShopItemButton>("Item");
			b.textPrice = Make<Text>("Price", b.gameObject).gameObject;
			b.itemImage = Make<Image>("Image", b.gameObject).gameObject;
			b.itemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
			b.coinImage = Make("Coin", b.gameObject);
			b.tokenImage = Make("Token", b.gameObject);
			return b.gameObject;
		});
		var grid = host.AddComponent<CreateItemDisplay>();
		grid.xmlFile = items == null ? null : Resources.Load<TextAsset>(items);
		grid.settingFile = Resources.Load<TextAsset>("shop/XML/setting");
		grid.buttonPrefab = button;
		grid.itemView = Make<RectTransform>("Content").gameObject;
		grid.container = Make("Container");
		return grid;
	}

	/// <summary>The objects of scene "UI Duck Creation".</summary>
	protected static DuckCreation BuildCreation()
	{
		var creation = Make<DuckCreation>("EventSystem");
		GameObject duck = Make("Duck");
		foreach (string part in new[] { "body", "hair", "hat", "eyeFront", "eyeBack", "textureBody", "costume" })
			typeof(DuckCreation).GetField(part).SetValue(creation, Make<SpriteRenderer>(part, duck).gameObject);
		creation.addNamePanel = Make("Add Name");
		creation.confirmPanel = Make("Confirm");
		creation.colorPlates = Make("Color Plates");
		creation.textNameforConfirmPage = Make<Text>("Joined", creation.confirmPanel).gameObject;
		InputField input = Make<InputField>("Name Input", creation.addNamePanel);
		input.textComponent = Make<Text>("Name", input.gameObject);
		creation.inPutField = input.gameObject;
		creation.textField = input.textComponent.gameObject;
		creation.xml = Strings("duck_names");
		creation.xmlHeadName = Strings("duck_head_names");
		creation.itemView = Grid(Make("Item View"), null).gameObject;
		Make<Text>("DuplicateName");
		Make("Shop_Button", Make("Canvas"));
		creation.confirmPanel.SetActive(false);
		return creation;
	}

	/// <summary>A string table of the project, as an inspector TextAsset would hold it.</summary>
	protected static TextAsset Strings(string name) => (TextAsset)Resources.Load("strings/" + name);
}
