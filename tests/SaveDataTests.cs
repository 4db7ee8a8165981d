/*
 * Checks three save-data jobs against an in-memory game: importing the old comma-separated save
 * into preferences only once, exporting saved ducks and their stats as JSON, and developer codes
 * that unlock or lock maps. Each test seeds PlayerPrefs or a save file, builds the scripts it
 * needs, lets frames run, and asserts on preferences, CoinSystem and the loaded scene.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 8, 9 and 15: the old-save import, duck data as JSON and the developer cheats.</summary>
public class SaveDataTests : GameTest
{
	/// <summary>
	/// An old save holding two ducks. The second lists no colors, running or energy, so the test
	/// expects default values for those.
	/// </summary>
	const string OldSave = "ducktotal=2,name1=Izzy,hair1=hair2,eye1=eye2,texture1=texture1,accessory1=acc1,"
		+ "color1a1=255,color2a1=0,color3a1=51,running1=250,energy1=120.6,name2=Mo,hair2=non,eye2=eye1,"
		+ "lobbyNumber=3,coins=480,arcadeUnlock=U,ms1_unlock=LU,ms2_unlock=ULL,ms3_unlock=LLL,ms4_unlock=LLL,"
		+ "ms5_unlock=LLL,ms6_unlock=LLL,tournamentUnlock=ULLLLL,lobbyUnlock=UUULLL,";

	/// <summary>
	/// The two text objects are set inside the build callback, before the frame that follows lets
	/// the converter run.
	/// </summary>
	static void Import()
	{
		Engine.Build(() =>
		{
			var convert = Make<SaveConvert>("SaveConvert");
			convert.t1 = Make<Text>("t1").gameObject;
			convert.t2 = Make<Text>("t2").gameObject;
		});
		Engine.Frame();
	}

	[Fact]
	public void Old_save_becomes_ducks_coins_town_and_unlocks_once()
	{
		// Under de-DE the decimal separator is a comma. Energy "120.6" must still read as 120.6
		// and round to 121, which a culture-dependent parse would not give.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Application.platform = RuntimePlatform.IPhonePlayer;
		File.WriteAllText(Application.persistentDataPath + "/duckdata.txt", OldSave);
		// A prior balance of 35 that the import must replace: the test expects 480, not 35 + 480 =
		// 515.
		PlayerPrefs.SetFloat("GlobalSave.coin", 35);
		Import();

		DuckCreator.loadData();
		Assert.Equal(new[] { "1", "2" }, DuckCreator.duckGroupData);
		Assert.Equal("Izzy", PlayerPrefs.GetString("duckData1_name"));
		Assert.Equal(2, PlayerPrefs.GetInt("duckData1_hair"));
		Assert.Equal(1, PlayerPrefs.GetInt("duckData1_hat"));
		// Color values 255, 0 and 51 are divided by 255, giving 1, 0 and 0.2, with alpha 1.
		Assert.Equal("1,0,0.2,1", PlayerPrefs.GetString("duckData1_bodycolor"));
		Assert.Equal(0, PlayerPrefs.GetInt("duckData2_hair"));
		Assert.Equal("0,0,0,1", PlayerPrefs.GetString("duckData2_bodycolor"));
		Assert.Equal(250, PlayerPrefs.GetFloat("1.Running"));
		Assert.Equal(121, PlayerPrefs.GetFloat("1.Energy"));
		Assert.Equal(0, PlayerPrefs.GetFloat("2.Running"));
		Assert.Equal(480, CoinSystem.balance());
		Assert.Equal("town3", PlayerPrefs.GetString("town"));
		Assert.True(PlayerPrefs.HasKey("unlockmap3") && !PlayerPrefs.HasKey("unlockmap4"));
		Assert.True(PlayerPrefs.HasKey("town1Quest1") && !PlayerPrefs.HasKey("town1Quest2") && PlayerPrefs.HasKey("town2Quest2"));
		Assert.True(PlayerPrefs.HasKey("ticket1") && !PlayerPrefs.HasKey("ticket2"));

		// Spending 100 leaves 380. A second import must leave both that balance and the duck count
		// unchanged, which shows the import runs only once.
		CoinSystem.withdraw(100);
		Import();
		DuckCreator.loadData();
		Assert.Equal(2, DuckCreator.duckGroupData.Count);
		Assert.Equal(380, CoinSystem.balance());
	}

	[Fact]
	public void Without_an_old_save_the_first_start_clears_the_preferences()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetString("stale", "x");
		Import();
		Assert.False(PlayerPrefs.HasKey("stale"));
		Assert.Equal("true", PlayerPrefs.GetString("CheckingOldSave"));
	}

	[Fact]
	public void Duck_data_as_json_lists_the_saved_ducks_and_their_stats()
	{
		SaveDuck("Izzy");
		SaveDuck("Mo", 150);
		SaveDuck("Ned");
		DuckCreator.loadData();
		DuckCreator.deleteDuckData(0);

		// The export expects six entries. After duck 1 is deleted, ducks 2 and 3 come first, and
		// duck 3, saved without colors, has white.
		var ducks = JsonUtility.FromJson<DuckSaveDataToJson.AllDuckData>(DuckSaveDataToJson.createJson()).duckData;
		Assert.Equal(6, ducks.Length);
		Assert.Equal(new[] { "2", "3" }, new[] { ducks[0].id, ducks[1].id });
		Assert.Equal("Mo", ducks[0].name);
		Assert.Equal("1,1,1,1", ducks[1].bodycolor);

		var stats = JsonUtility.FromJson<PlayerData.allduckstatus>(PlayerData.ToJson()).ducklists;
		Assert.Equal(-1, stats[0].duckindex);
		Assert.Equal(2, stats[1].duckindex);
		Assert.Equal(150, stats[1].status[0]);
	}

	[Fact]
	public void Developer_codes_unlock_maps_with_coins_or_lock_them_again()
	{
		DeveloperMode dev = null;
		Text code = null;
		Engine.Build(() => { dev = Make<DeveloperMode>("EventSystem"); code = Make<Text>("code"); Make<Text>("Out"); });
		// Two codes are tested. The first unlocks all six maps and sets the balance to 1000. The
		// second keeps only map 1 and leaves the coins alone.
		code.text = "Teemo Poppy Tristana";
		dev.active();
		Assert.Equal("Ok, Yordle!", GameObject.Find("Out").GetComponent<Text>().text);
		Assert.Equal(1000, CoinSystem.balance());
		for (int i = 1; i <= 6; i++) Assert.True(PlayerPrefs.HasKey("unlockmap" + i));

		code.text = "Lulu Sona Taric";
		dev.active();
		Assert.True(PlayerPrefs.HasKey("unlockmap1") && !PlayerPrefs.HasKey("unlockmap2") && !PlayerPrefs.HasKey("unlockmap6"));
		Assert.Equal(1000, CoinSystem.balance());

		dev.back();
		Engine.Frame();
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
