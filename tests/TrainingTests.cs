/*
 * Builds the trainer and minigame results screens by hand inside Engine.Build, then clicks buttons
 * or calls handlers and checks text, fill amounts, panel positions, coin balances and scene loads.
 * Both screens read save "1" and the static fields in selecttrain, AccessData and CoinSystem, so
 * each test sets those first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 16 and 18: the trainer screen and the results screen after a round.</summary>
public class TrainingTests : GameTest
{
	/// <summary>
	/// Each slot gets an "IM" child and a Text label. The label of a clicked slot becomes the
	/// header.
	/// </summary>
	static GameObject Slot(string name, string label)
	{
		GameObject b = Make(name, null, typeof(Image), typeof(Button), typeof(selecttrain));
		Make<Image>("IM", b);
		Make<Text>("Text", b).text = label;
		return b;
	}

	static void OpenTrainer(string town)
	{
		selecttrain.currenttown = town;
		// The level block is set to 20 before the screen is built, so the EXP text and gauge scale
		// against 20.
		TownUI._levelBlock = 20;
		Engine.Build(() =>
		{
			Make<DialogTrainerRead>("Trainer").xmlfile = Strings("trainer");
			Make<Text>("EXP Text");
			Make<Image>("Exp Gage");
			Make<Text>("Text Description");
			Make<Text>("Text Header");
			Make<Image>("IM Shopkeeper").sprite = Sprite.Create(new Texture2D(200, 300), new Rect(0, 0, 200, 300), Vector2.zero);
			Make<RectTransform>("lock");
			Slot("B Minigame 1", "Run 1");
			Slot("B Minigame 2", "Swim 1");
			// Slots 3 to 24 are placeholders, so that the screen finds the full set of names.
			for (int i = 3; i <= 24; i++) Slot("B Minigame " + i, "Soon " + i);
			Slot("B Train", "Train");
			Slot("B Back", "Back");
		});
		Engine.Frame();
	}

	/// <summary>
	/// Invokes onClick directly. The test expects a locked slot to lose its Button, so Click on a
	/// locked slot would fail.
	/// </summary>
	static void Click(string button) => GameObject.Find(button).GetComponent<Button>().onClick.Invoke();

	[Fact]
	public void Trainer_shows_level_and_locks_then_train_loads_the_chosen_game()
	{
		SaveDuck("Izzy");
		AccessData.currentsave = "1";
		PlayerPrefs.SetFloat("1.Swimming", 450);
		PlayerPrefs.SetInt("minigame2", 1);
		OpenTrainer("town2");

		// With 450 Swimming saved, the screen shows 5 of 20, and 5 / 20 gives the 0.25 fill.
		Assert.Equal("5/20", GameObject.Find("EXP Text").GetComponent<Text>().text);
		Assert.Equal(0.25f, GameObject.Find("Exp Gage").GetComponent<Image>().fillAmount);
		Assert.Equal("I train swimming. Pick a game.", GameObject.Find("Text Description").GetComponent<Text>().text);
		Assert.Equal("Shop_TrainNpc2", GameObject.Find("IM Shopkeeper").GetComponent<Image>().sprite.texture.name);
		// minigame1 is not unlocked, so its slot is locked. It loses its Button, drops to 0.5
		// alpha and gets a lock clone.
		GameObject locked = GameObject.Find("B Minigame 1");
		Assert.True(locked.GetComponent<selecttrain>().islock);
		Assert.Null(locked.GetComponent<Button>());
		Assert.Equal(0.5f, locked.GetComponent<Image>().color.a);
		Assert.NotNull(locked.transform.Find("lock(Clone)"));
		Assert.False(GameObject.Find("B Minigame 2").GetComponent<selecttrain>().islock);
		Assert.True(selecttrain.expadd);

		Click("B Minigame 2");
		Assert.Equal("Swim 1", GameObject.Find("Text Header").GetComponent<Text>().text);
		Assert.Equal("Trains swimming.", GameObject.Find("Text Description").GetComponent<Text>().text);
		Click("B Train");
		Engine.Frame();
		// Train loads the minigame named by the chosen slot and stores it in currenttrain for a
		// later retry.
		Assert.Equal("Swim1", Application.loadedLevelName);
		Assert.Equal("Swim1", selecttrain.currenttrain);
	}

	[Fact]
	public void Trainer_at_the_level_cap_trains_for_fun_without_exp_and_back_returns_to_town()
	{
		AccessData.currentsave = "1";
		// At 1900 Swimming the trainer is at its cap: expadd is false and adding 80 exp leaves the
		// value at 1900.
		PlayerPrefs.SetFloat("1.Swimming", 1900);
		PlayerPrefs.SetInt("minigame2", 1);
		OpenTrainer("town2");
		Assert.False(selecttrain.expadd);

		Click("B Minigame 2");
		Assert.Equal("I can't teach you any more,but you can still train for fun", GameObject.Find("Text Description").GetComponent<Text>().text);
		AccessData.addExp(AccessData.typeEXP.expSwim, 80);
		Assert.Equal(1900, AccessData.getExp(AccessData.typeEXP.expSwim));

		Click("B Back");
		Engine.Frame();
		Assert.Equal("town2", Application.loadedLevelName);
	}

	/// <summary>
	/// Set inside the Build callback, so it can only be read after OpenResults.
	/// </summary>
	minigame_endscene results;

	void OpenResults()
	{
		Engine.Build(() =>
		{
			results = Make<minigame_endscene>("EventSystem");
			results.gage = Make<Image>("Gage");
			results.texttype = Make<Text>("Type");
			results.score = Make<Text>("Score");
			results.coin = Make<Text>("Coin");
			Make<RectTransform>("B Retry");
			Make<RectTransform>("B Menu");
			// The cap notice starts at y 8000 (hidden). The screen moves it to 0 when shown.
			Make<RectTransform>("Reaching Level Cap").anchoredPosition = new Vector2(0, 8000);
			Make("Button");
		});
		Engine.Frame();
	}

	[Fact]
	public void Results_show_the_round_then_level_up_and_bank_the_coins_once()
	{
		AccessData.currentsave = "1";
		PlayerPrefs.SetFloat("1.Running", 180);
		PlayerPrefs.SetFloat("GlobalSave.coin", 100);
		CoinSystem.coinInPocket = 25;
		AccessData.addExp(AccessData.typeEXP.expRun, 150);
		// The deposit moves the 25 coins in the pocket onto the 100 balance, giving 125 and
		// leaving the pocket at 0.
		CoinSystem.deposit();
		OpenResults();

		Assert.Equal("150", results.score.text);
		Assert.Equal("25", results.coin.text);
		Assert.Equal("Running: LV 2", results.texttype.text);
		Assert.Equal(125, CoinSystem.balance());
		Assert.Equal(0, CoinSystem.coinInPocket);
		// The level text steps up from LV 2 to LV 4 over frames. The notice stays hidden because
		// exp was added.
		Assert.True(Engine.RunUntil(() => results.texttype.text == "Running: LV 4", 200));
		Assert.Equal(8000, GameObject.Find("Reaching Level Cap").GetComponent<RectTransform>().anchoredPosition.y);

		// Skip jumps to the end: the plain "Button" object is removed, the gauge is at 30/101, and
		// Retry moves to -75.
		results.skip();
		Engine.Frame();
		Assert.Null(GameObject.Find("Button"));
		Assert.Equal(30f / 101f, results.gage.fillAmount, 3);
		Assert.Equal(-75, GameObject.Find("B Retry").GetComponent<RectTransform>().anchoredPosition.y);
		// The balance is still 125, so the coins were banked only once.
		Assert.Equal(125, CoinSystem.balance());

		selecttrain.currenttrain = "Run1";
		results.retry();
		Engine.Frame();
		Assert.Equal("Run1", Application.loadedLevelName);
	}

	[Fact]
	public void Results_at_the_cap_show_the_notice_until_okay_and_menu_returns_to_the_trainer()
	{
		// With expadd off, the round scores "0" and the cap notice is shown at 0 until capok puts
		// it back at 8000.
		selecttrain.expadd = false;
		ScrollByPointer.currenttown = 3;
		AccessData.addExp(AccessData.typeEXP.expJump, 40);
		OpenResults();
		Assert.Equal("0", results.score.text);
		RectTransform notice = GameObject.Find("Reaching Level Cap").GetComponent<RectTransform>();
		Assert.Equal(0, notice.anchoredPosition.y);
		results.capok();
		Assert.Equal(8000, notice.anchoredPosition.y);

		// Menu turns expadd back on and loads "selectminigame" followed by the current town number
		// 3.
		results.town();
		Engine.Frame();
		Assert.True(selecttrain.expadd);
		Assert.Equal("selectminigame3", Application.loadedLevelName);
	}
}
