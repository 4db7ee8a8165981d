/*
 * Drives the duck creation screen and the shop through their item buttons, which Click and Price
 * find by "<name>_Button". OpenCreation and OpenShop build a scene and step two frames before a
 * test clicks anything. Coins move between the saved balance and CoinSystem.coinInPocket, which
 * holds the price of a pending purchase; cancelling a creation returns it to the balance.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 4 and 7: creating a duck from the item grid, and buying in the shop.</summary>
public class ShopTests : GameTest
{
	static void Click(string item) => GameObject.Find(item + "_Button").GetComponent<ShopItemButton>().onClick();
	static string Price(string item) => GameObject.Find(item + "_Button").GetComponent<ShopItemButton>().textPrice.GetComponent<Text>().text;

	DuckCreation creation;

	void OpenCreation()
	{
		Engine.Build(() => creation = BuildCreation());
		Engine.Frames(2);
	}

	[Fact]
	public void Create_the_first_duck_from_free_items_then_name_it_izzy()
	{
		// Under de-DE a culture-dependent format would write "0,8627". The expected body color
		// uses a decimal point, and its commas only separate channels.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		DuckCreation.firstCreate = true;
		DuckCreation.backScene = "TutorialRace";
		DuckCreation.colorToDuck = new Color(1, 1, 1);
		OpenCreation();
		// For a first duck, the Shop button and paid items such as Top Hat are hidden. The white
		// duck's price reads "  Free", with two leading spaces.
		Assert.Null(GameObject.Find("Canvas/Shop_Button"));
		Assert.Equal("  Free", Price("White Duck"));
		Assert.Null(GameObject.Find("Top Hat_Button"));

		Click("Yellow Duck");
		Click("Sleepy Eyes");
		Assert.True(creation.colorPlates.activeSelf);
		creation.ColorPlatesClick(Make<Image>("Red Plate").gameObject);
		Click("Tuft");
		Click("Cap");
		Click("Spots");
		Click("Scarf");
		Assert.Equal("Scarf", ShopManagement.itemHeader);
		// The header shows the last item clicked, and with the cap on the hair is hidden.
		// Unequipping the hat brings the hair back and hides the hat.
		Assert.False(creation.hair.activeSelf);
		var unequip = Make<CreationItemButton>("No Hat");
		unequip.itemType = CreationItemButton.ItemType.unequiphat;
		Engine.Frame();
		unequip.onClick();
		Assert.True(creation.hair.activeSelf && !creation.hat.activeSelf);

		// "create" proposes Izzy as the default name, and the confirm page shows it in capitals.
		creation.onClick("create");
		Assert.Equal("Izzy", creation.textField.GetComponent<Text>().text);
		creation.onClick("add name okay");
		Assert.Equal("IZZY JOINED YOUR TEAM", creation.textNameforConfirmPage.GetComponent<Text>().text);
		creation.onClick("okay create");
		Engine.Frame();

		Assert.Equal("TutorialRace", Application.loadedLevelName);
		DuckCreator.loadData();
		Assert.Equal(new[] { "1" }, DuckCreator.duckGroupData);
		Assert.Equal("Izzy", PlayerPrefs.GetString("duckData1_name"));
		// The hat index is 0 because the cap was taken off before creating.
		Assert.Equal(new[] { 1, 2, 1, 0, 1 }, new[] { "_hair", "_eye", "_texture", "_hat", "_costume" }.Select(k => PlayerPrefs.GetInt("duckData1" + k)));
		Assert.StartsWith("1,0.8627", PlayerPrefs.GetString("duckData1_bodycolor"));
		Assert.Equal("1,1,1,1", PlayerPrefs.GetString("duckData1_eyecolor"));
		Assert.True(PlayerPrefs.HasKey("checkIzzyName"));
		Assert.Empty(errors);
	}

	[Fact]
	public void A_used_name_is_refused_and_cancel_refunds_the_egg()
	{
		SaveDuck("Izzy");
		// A duck named Izzy exists and its name flag is set, so the proposed name must come from
		// the other names in the list.
		PlayerPrefs.SetString("checkIzzyName", "true");
		PlayerPrefs.SetFloat("GlobalSave.coin", 20);
		CoinSystem.coinInPocket = 100;
		DuckCreation.backScene = "shop";
		OpenCreation();
		Assert.NotNull(GameObject.Find("Canvas/Shop_Button"));
		Assert.NotNull(GameObject.Find("Crest_Button"));

		creation.onClick("create");
		Assert.Contains(creation.textField.GetComponent<Text>().text, new[] { "Mo", "Ned", "Pip", "Dot", "Bo", "Sam" });
		creation.inPutField.GetComponent<InputField>().text = "izzy";
		// The name check ignores case, so "izzy" is refused and the confirm panel stays shut.
		// Typing another name clears the message after one frame.
		creation.onClick("add name okay");
		Assert.Equal("You can't use this name.", GameObject.Find("DuplicateName").GetComponent<Text>().text);
		Assert.False(creation.confirmPanel.activeSelf);
		creation.inPutField.GetComponent<InputField>().text = "Zed";
		Engine.Frame();
		Assert.Equal("", GameObject.Find("DuplicateName").GetComponent<Text>().text);

		creation.onClick("cancel");
		Engine.Frame();
		Assert.Equal("shop", Application.loadedLevelName);
		// Cancel returns the 100 in pocket, so the balance is 20 + 100 = 120, and no duck is
		// added.
		Assert.Equal(120, CoinSystem.balance());
		DuckCreator.loadData();
		Assert.Single(DuckCreator.duckGroupData);
	}

	void OpenShop()
	{
		ShopManagement.backScene = "town2";
		ShopManagement.shopNumber = 2;
		Engine.Build(() =>
		{
			Make<ShopManagement>("EventSystem");
			Grid(Make("Item View"), "shop/XML/itemdata_shop");
			Make("shop npc2");
		});
		Engine.LoadScene("shop");
		Engine.Frames(2);
	}

	[Theory]
	[InlineData("Top Hat", DuckManagement.eventList.hat_to_duck, 2)]
	[InlineData("Crest", DuckManagement.eventList.hair_to_duck, 2)]
	[InlineData("Cape", DuckManagement.eventList.costume_to_duck, 2)]
	public void Shop_buys_an_item_and_sends_it_to_the_duck_that_wears_it(string item, DuckManagement.eventList sceneEvent, int id)
	{
		PlayerPrefs.SetFloat("GlobalSave.coin", 150);
		OpenShop();
		// The price is parsed from the button label, so the expected balance is 150 minus whatever
		// the shop shows.
		int price = int.Parse(Price(item));
		Click(item);
		Engine.Frame();
		Assert.Equal("UI Duck Select", Application.loadedLevelName);
		Assert.Equal(sceneEvent, DuckManagement.sceneEvent);
		Assert.Equal(id, DuckManagement.currentItemIdSelect);
		Assert.Equal("shop", DuckManagement.backScene);
		Assert.Equal("shop", DuckManagement.nextScene);
		Assert.Equal(150 - price, CoinSystem.balance());
		// The price is held in pocket while the duck select scene chooses who gets item id 2.
		Assert.Equal(price, CoinSystem.coinInPocket);
		Assert.Equal(item, ShopManagement.itemHeader);
	}

	[Fact]
	public void Shop_lists_prices_and_an_egg_hatches_or_first_asks_to_free_a_slot()
	{
		PlayerPrefs.SetFloat("GlobalSave.coin", 250);
		OpenShop();
		Assert.Equal("100", Price("Blue Egg"));
		Assert.Equal("  Free", Price("Scarf"));
		Assert.False(GameObject.Find("Blue Egg_Button").GetComponent<ShopItemButton>().tokenImage.activeSelf);
		// Crown is listed only once EndSinglePlayerMode is set, as the last test shows. Sleepy
		// Eyes, a creation item, is not sold here.
		Assert.Null(GameObject.Find("Crown_Button"));
		Assert.Null(GameObject.Find("Sleepy Eyes_Button"));

		Click("Blue Egg");
		// The shop npc moves to x -500 as soon as the egg is clicked, before the scene changes.
		Assert.Equal(-500, GameObject.Find("shop npc2").transform.position.x);
		Engine.Frame();
		Assert.Equal("UI Duck Creation", Application.loadedLevelName);
		// Blue Egg gives color 80, 160, 255 out of 255 and texture 1, and 250 - 100 leaves 150.
		Assert.Equal(new Color(80f / 255, 160f / 255, 1, 1), DuckCreation.colorToDuck);
		Assert.Equal(1, DuckCreation.textureToDuck);
		Assert.Equal("shop", DuckCreation.backScene);
		Assert.Equal(150, CoinSystem.balance());

		// Six saved ducks fill every slot, so a second egg opens duck select to delete one first.
		// The price is still taken: 150 - 100 = 50.
		foreach (string name in new[] { "A", "B", "C", "D", "E", "F" }) SaveDuck(name);
		CoinSystem.coinInPocket = 0;
		OpenShop();
		Click("Blue Egg");
		Engine.Frame();
		Assert.Equal("UI Duck Select", Application.loadedLevelName);
		Assert.Equal(DuckManagement.eventList.delete_for_buy, DuckManagement.sceneEvent);
		Assert.Equal(50, CoinSystem.balance());
	}

	[Fact]
	public void Shop_with_too_few_coins_buys_nothing_and_back_returns_to_town()
	{
		PlayerPrefs.SetFloat("GlobalSave.coin", 30);
		PlayerPrefs.SetString("EndSinglePlayerMode", "true");
		OpenShop();
		Assert.NotNull(GameObject.Find("Crown_Button"));
		// 30 coins cannot pay for Top Hat, so the scene stays, no coins are taken, and the pocket
		// stays at 0.
		Click("Top Hat");
		Engine.Frame();
		Assert.Equal("shop", Application.loadedLevelName);
		Assert.Equal(30, CoinSystem.balance());
		Assert.Equal(0, CoinSystem.coinInPocket);

		// back returns to ShopManagement.backScene, which OpenShop set to town2.
		GameObject.Find("EventSystem").GetComponent<ShopManagement>().back();
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
	}
}
