/*
 * Drives the duck slot screen through its modes: selecting, trying on bought items, going back
 * with or without a refund, and removing ducks. Open sets the screen's static mode and target
 * scenes, builds six slots, each with a delete button and a duck rig under Camera0 to Camera5, and
 * runs two frames. Tests then call onSelect with a zero-based slot and onClick with a button
 * object. Results are read from scene objects, PlayerPrefs and CoinSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 5: the duck slot screen (DuckManagement, scene "UI Duck Select").</summary>
public class DuckSelectTests : GameTest
{
	DuckManagement screen;
	GameObject select;

	void Open(DuckManagement.eventList sceneEvent)
	{
		// The statics are set before Build so the screen finds its mode, back scene "shop" and
		// next scene "next" when it starts.
		DuckManagement.sceneEvent = sceneEvent;
		DuckManagement.backScene = "shop";
		DuckManagement.nextScene = "next";
		Engine.Build(() =>
		{
			GameObject root = Make("UI Duck Select");
			GameObject panel = Make("Tournament Select Duck Panel", root);
			Make<Text>("Heading", panel);
			Make("Duck Slot Selected", panel);
			for (int i = 1; i <= 6; i++)
			{
				// Slot i sits at x = i, so the marker's x tells which slot is chosen: zero-based
				// slot 1 is "Duck Slot 2" at x 2.
				Make("Duck Slot " + i, panel).transform.position = new Vector3(i, 0, 0);
				Make("BDeleteSlot" + i, panel);
				// The rig for zero-based slot i reads save index i and is named DuckMaster{i}
				// under Camera{i}, the path Hat uses.
				Duck((i - 1).ToString(), "DuckMaster" + (i - 1)).transform.SetParent(Make("Camera" + (i - 1)).transform);
			}
			Make<Text>("Text", Make("Quit Confirmation", Make("Replace Comfirmation Panel", root)));
			screen = Make<DuckManagement>("EventSystem");
			screen.button1 = Make("button1");
			screen.button2 = select = Make("button2");
			Make<Text>("Text", screen.button1);
			Make<Text>("Text", screen.button2);
			screen.statusPanel = Make("Status");
			screen.npc = Make("npc");
			screen.showDuckName = Make<Text>("name", screen.statusPanel);
			screen.showRuning = Make<Text>("run", screen.statusPanel);
			screen.showSwimming = Make<Text>("swim", screen.statusPanel);
			screen.showClimbing = Make<Text>("climb", screen.statusPanel);
			screen.showjumping = Make<Text>("jump", screen.statusPanel);
			screen.showFlying = Make<Text>("fly", screen.statusPanel);
			screen.showIntelligence = Make<Text>("int", screen.statusPanel);
			screen.showEnergy = Make<Text>("energy", screen.statusPanel);
			Make<LoadingScene>("Loading");
		});
		Engine.Frames(2);
	}

	static SpriteRenderer Hat(int slot) => GameObject.Find("Camera" + slot + "/DuckMaster" + slot).transform.Find("DuckAll/body/hat").GetComponent<SpriteRenderer>();

	[Fact]
	public void Select_a_duck_shows_its_levels_and_hands_its_slot_to_the_next_scene()
	{
		SaveDuck("Izzy");
		SaveDuck("Mo", 250);
		Open(DuckManagement.eventList.select_duck);
		Assert.Equal("SELECT DUCK", GameObject.Find("Heading").GetComponent<Text>().text);
		// Only two ducks are saved, so the rig of the third slot is expected to be removed.
		Assert.Null(GameObject.Find("Camera2/DuckMaster2"));

		// Slot 4 holds no duck, so the status panel is hidden.
		screen.onSelect(4);
		Assert.False(screen.statusPanel.activeSelf);
		screen.onSelect(1);
		Assert.Equal(2, GameObject.Find("Duck Slot Selected").transform.position.x);
		Assert.Equal("Mo", screen.showDuckName.text);
		// Mo was saved with 250 run exp, shown as run level 3, while energy exp 0 shows level 1.
		Assert.Equal("3", screen.showRuning.text);
		Assert.Equal("1", screen.showEnergy.text);

		screen.onClick(select);
		Engine.Frame();
		Assert.Equal("1", DuckManagement.selectSaveIndex);
		Assert.Equal("next", Application.loadedLevelName);
	}

	/// <summary>
	/// The duckData2 keys belong to the second saved duck, zero-based slot 1, which starts with hat
	/// 1. The pocket holds 40 coins over a saved balance of 100, and item 2 is on offer.
	/// </summary>
	[Theory]
	[InlineData(DuckManagement.eventList.hat_to_duck, "_hat", 2)]
	[InlineData(DuckManagement.eventList.hair_to_duck, "_hair", 2)]
	[InlineData(DuckManagement.eventList.costume_to_duck, "_costume", 2)]
	public void A_bought_item_is_tried_on_then_stored_on_the_chosen_duck(DuckManagement.eventList sceneEvent, string part, int item)
	{
		SaveDuck("Izzy");
		SaveDuck("Mo");
		PlayerPrefs.SetInt("duckData2_hat", 1);
		PlayerPrefs.SetFloat("GlobalSave.coin", 100);
		CoinSystem.coinInPocket = 40;
		DuckManagement.currentItemIdSelect = item;
		Open(sceneEvent);

		screen.onSelect(0);
		// Choosing slot 0 puts the item on that rig; moving on to slot 1 takes it off slot 0
		// again.
		if (sceneEvent == DuckManagement.eventList.hat_to_duck) Assert.Equal("duck_hat2", Hat(0).sprite.texture.name);
		screen.onSelect(1);
		Engine.Frame();
		Assert.False(Hat(0).gameObject.activeSelf);
		screen.onSelect(1);
		Engine.Frame();
		if (sceneEvent == DuckManagement.eventList.hat_to_duck) Assert.Equal("duck_hat2", Hat(1).sprite.texture.name);

		screen.onClick(select);
		Engine.Frame();
		// The item is stored only on the second duck. Buying hair also clears its hat to 0, and
		// the 40 pocketed coins are spent, leaving 100.
		Assert.Equal(item, PlayerPrefs.GetInt("duckData2" + part));
		Assert.Equal(0, PlayerPrefs.GetInt("duckData1" + part));
		if (sceneEvent == DuckManagement.eventList.hair_to_duck) Assert.Equal(0, PlayerPrefs.GetInt("duckData2_hat"));
		Assert.Equal(100, CoinSystem.balance());
		Assert.Equal("next", Application.loadedLevelName);
	}

	/// <summary>
	/// Going back from a purchase returns the 40 pocketed coins, 100 + 40 = 140, while a plain
	/// selection leaves 100.
	/// </summary>
	[Theory]
	[InlineData(DuckManagement.eventList.hat_to_duck, 140)]
	[InlineData(DuckManagement.eventList.hair_to_duck, 140)]
	[InlineData(DuckManagement.eventList.select_duck, 100)]
	public void Back_refunds_a_purchase_but_not_a_plain_select(DuckManagement.eventList sceneEvent, float balance)
	{
		SaveDuck("Izzy");
		PlayerPrefs.SetFloat("GlobalSave.coin", 100);
		CoinSystem.coinInPocket = 40;
		Open(sceneEvent);
		screen.onClick(screen.button1);
		// The loading overlay shows at once, before the next frame loads "shop".
		Assert.True(LoadingScene.sceneLoading.activeSelf);
		Engine.Frame();
		Assert.Equal(balance, CoinSystem.balance());
		Assert.Equal("shop", Application.loadedLevelName);
	}

	[Fact]
	public void Removing_a_duck_for_a_new_egg_asks_first_then_frees_its_slot()
	{
		foreach (string name in new[] { "A", "B", "C", "D", "E", "F" }) SaveDuck(name);
		Open(DuckManagement.eventList.delete_for_buy);
		Assert.Equal("PLEASE REMOVE YOUR DUCK", GameObject.Find("Heading").GetComponent<Text>().text);

		// Zero-based slot 2 is the third duck, C; BDeleteSlot3 is expected to remain while
		// BDeleteSlot2 is gone.
		screen.onSelect(2);
		Assert.True(GameObject.Find("BDeleteSlot3") != null && GameObject.Find("BDeleteSlot2") == null);
		screen.onClick(select);
		// Asking moves the confirmation panel to y 0 and names the duck in the question.
		Assert.Equal(0, GameObject.Find("Replace Comfirmation Panel").transform.localPosition.y);
		Assert.Equal("DO YOU REALLY WANT TO REMOVE C ?", GameObject.Find("Quit Confirmation/Text").GetComponent<Text>().text);

		// The okay button is matched by its object name, so a new object called "B Okay Replace"
		// confirms.
		screen.onClick(Make("B Okay Replace"));
		Engine.Frame();
		Assert.Equal("UI Duck Creation", Application.loadedLevelName);
		DuckCreator.loadData();
		// Group entry "3" and its name key are gone, and the freed slot leads to duck creation.
		Assert.Equal(new[] { "1", "2", "4", "5", "6" }, DuckCreator.duckGroupData);
		Assert.False(PlayerPrefs.HasKey("duckData3_name"));
	}

	[Fact]
	public void Managing_ducks_deletes_the_chosen_one_but_never_the_last()
	{
		SaveDuck("Izzy");
		Open(DuckManagement.eventList.delete_for_manage);
		// With one duck, removal is refused by hiding the button. With two, slot 0 is removed,
		// group "2" remains and duckManagement loads again.
		screen.onSelect(0);
		Assert.False(select.activeSelf);

		SaveDuck("Mo");
		Open(DuckManagement.eventList.delete_for_manage);
		screen.onSelect(0);
		Assert.True(select.activeSelf);
		screen.onClick(select);
		Engine.Frame();
		DuckCreator.loadData();
		Assert.Equal(new[] { "2" }, DuckCreator.duckGroupData);
		Assert.Equal("duckManagement", Application.loadedLevelName);
	}
}
