/*
 * Exercises the online parts of the game inside the test engine: the friend list screen with
 * downloaded pictures, the connectivity banner, the social sign-in that feeds that screen, and the
 * paid unlock of town4. The static constructor starts a local game server once and points the WWW
 * host names at it before any test runs, so every request these tests make stays on this machine.
 * Each test builds its scene objects with Make or Engine.Build, steps frames, and waits with Until
 * wherever a reply arrives in real time rather than per frame.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using CompleteProject;
using EvteVan.Facebook;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10, 40, 41 and 42: the paid unlock, the online friends, the no-internet banner and
/// Facebook sign-in. No request leaves this machine.</summary>
public class OnlineTests : GameTest
{
	// A friend's picture on the picture host (a blank 256x220 PNG).
	const string Picture = "http://pictures.example/duck_animator/duck_hat/duck_hat1.png";

	static OnlineTests()
	{
		// The game server and the picture host are the stand-in server on this machine; the
		// internet check's host ends on a closed port here, as with no connection.
		string server = GameServer.Start(Resources.root);
		// Both host names resolve to the same server, so friend pictures and data uploads are
		// answered from one address.
		WWW.hosts["game-api.example"] = WWW.hosts["pictures.example"] = server;
		WWW.hosts["google.com"] = "127.0.0.1:1";
	}

	/// <summary>Frames until the condition holds, a millisecond apart (replies come in real time).</summary>
	static void Until(Func<bool> done) => Assert.True(Engine.RunUntil(() => { Thread.Sleep(1); return done(); }, 5000));

	/// <summary>
	/// The friend-list controller under test, assigned by BuildFriendScreen; in the sign-in test
	/// that only happens when the onlineselectfriend scene loads.
	/// </summary>
	onlineselectfriendCtrl screen;

	void BuildFriendScreen()
	{
		screen = Make<onlineselectfriendCtrl>("Online");
		// One template button under List, with an Image and LoadImage for the picture and a Text
		// child for the name; after a frame the first test expects it gone and one object per
		// friend id in its place, such as List/222.
		var button = Make("FriendButton", Make("List"), typeof(RectTransform), typeof(Image), typeof(LoadImage), typeof(Button));
		Make<Text>("FriendName", button);
	}

	[Fact]
	public void Online_friends_show_with_pictures_and_a_click_logs_in_as_the_friend()
	{
		string[] ids = { "111", "222" }, names = { "Al", "Bo" };
		// Friends are kept as a count plus indexed keys, so a count of 2 makes the screen read
		// indices 0 and 1, giving ids 111 and 222.
		PlayerPrefs.SetInt("FB_friend.count", 2);
		for (int i = 0; i < 2; i++)
		{
			PlayerPrefs.SetString("FB_friend.id." + i, ids[i]);
			PlayerPrefs.SetString("FB_friend.name." + i, names[i]);
			PlayerPrefs.SetString("FB_friend.pic." + i, Picture);
		}
		// Friend 222 has played: their game sent its data with the update request it builds.
		updatedata.id = "222";
		// Uploading data for 222 first means a later click on that friend finds saved data; the
		// server answers ok to the upload itself.
		Assert.Equal("ok", new WWW(updatedata.upload("{\"duckData\":[1]}", "a b")).text);

		Engine.Build(BuildFriendScreen);
		Engine.Frame();
		GameObject bo = GameObject.Find("List/222");
		Assert.Equal("Bo", bo.transform.Find("FriendName").GetComponent<Text>().text);
		Assert.Null(GameObject.Find("List/FriendButton"));
		// Pictures arrive asynchronously, so the test waits for the sprite; a width of 256 matches
		// the picture the host serves.
		Until(() => bo.GetComponent<Image>().sprite != null);
		Assert.Equal(256, bo.GetComponent<Image>().sprite.texture.width);

		// Clicking a friend with saved data logs all seven data fields, with data01 and data02
		// holding what was uploaded above and the rest empty, and leaves updatedata.id as that
		// friend's id.
		screen.click(bo);
		Until(() => log.Contains("data01={\"duckData\":[1]}&data02=a b&data03=&data04=&data05=&data06=&data07="));
		Assert.Equal("222", updatedata.id);
		// Friend 111 never played: the server knows no such player.
		screen.click(GameObject.Find("List/111"));
		Until(() => log.Contains("no such user"));
	}

	[Fact]
	public void No_internet_banner_stays_without_a_connection()
	{
		// A proxy on a closed loopback port makes requests that use the default proxy fail, so the
		// check sees no connection; the finally block restores the old proxy for later tests.
		IWebProxy was = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
		try
		{
			Make<CheckInternet>("No Internet");
			Engine.Frames(2);
			// The banner object still exists after two frames, so the check neither hid nor
			// destroyed it.
			Assert.NotNull(GameObject.Find("No Internet"));
		}
		finally { WebRequest.DefaultWebProxy = was; }
	}

	[Fact]
	public void Facebook_sign_in_brings_the_friends_with_or_without_a_picture_to_the_online_friends_screen()
	{
		FB.player = "100";
		FB.friends.Clear();
		FB.friends.Add(new FBFriend { id = "222", name = "Bo", picture = Picture });
		FB.friends.Add(new FBFriend { id = "333", name = "Cy" });
		// The friend screen is built only on the onlineselectfriend scene load, because
		// goSelectFriend below switches scenes.
		Engine.SceneLoaded += scene => { if (scene == "onlineselectfriend") BuildFriendScreen(); };
		var facebook = Make<FacebookControl>("Facebook");
		facebook.autoFacebookLogin = true;
		// No sign-in has run before the first frame, so friend data is null; one frame with
		// autoFacebookLogin set signs in as player 100 and lists the friends in the order they
		// were added.
		Assert.Null(facebook.GetFriendData());
		Engine.Frame();
		Assert.Equal("100", facebook.facebookid);
		Assert.Equal("Bo,Cy", string.Join(",", facebook.GetFriendData().FBUsers.Select(u => u.name)));

		facebook.goSelectFriend();
		Engine.Frames(2);
		Assert.Equal("onlineselectfriend", Application.loadedLevelName);
		// Cy has no picture and still gets a named entry, so a missing picture does not drop a
		// friend.
		Assert.Equal("Cy", GameObject.Find("List/333/FriendName").GetComponent<Text>().text);
		Assert.Equal("Bo", GameObject.Find("List/222/FriendName").GetComponent<Text>().text);
		Assert.Empty(errors);
	}

	[Fact]
	public void Paid_unlock_keeps_town4_closed_until_a_purchase_completes()
	{
		// With a report Text assigned, one frame of the purchaser ends in the Logo Scene, which
		// the go() checks below compare against.
		Purchaser boot = Make<Purchaser>("Purchaser");
		boot.text = Make<Text>("Report").gameObject;
		Engine.Frame();
		Assert.Equal("Logo Scene", Application.loadedLevelName);

		maplinkto town4 = null;
		InAppShop shop = null;
		Engine.Build(() =>
		{
			town4 = Make<maplinkto>("town4 link");
			town4.linkTo = "town4";
			Make<Canvas>("Buy Now").renderMode = RenderMode.WorldSpace;
			Make<Text>("reportinapp");
			shop = Make<InAppShop>("Shop");
		});
		Engine.Frame();
		// go taps the town4 link, runs a frame and returns the loaded scene name, which stays Logo
		// Scene while the unlock is unpaid.
		Func<string> go = () => { town4.GO(); Engine.Frame(); return Application.loadedLevelName; };

		Application.platform = RuntimePlatform.Android;
		Assert.Equal("Logo Scene", go());
		// A refused tap switches the Buy Now canvas to screen-space overlay so the offer shows;
		// once the purchase completes it is back in world space.
		Assert.Equal(RenderMode.ScreenSpaceOverlay, GameObject.Find("Buy Now").GetComponent<Canvas>().renderMode);
		// Buying on Android and restoring on iPhone only start the store flow; neither sets
		// buyinapp, so the link still refuses afterwards.
		shop.BuyProductID("unlock01");
		Application.platform = RuntimePlatform.IPhonePlayer;
		shop.RestorePurchases();
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.Equal("Logo Scene", go());
		Assert.False(PlayerPrefs.HasKey("buyinapp") || Purchaser.buyInApp);

		// Completing the unlock01 purchase sets the buyinapp pref to ok and the static buyInApp
		// flag, which lets the next go() reach town4.
		StandInStore.CompletePurchase("unlock01");
		Assert.Equal("ok", PlayerPrefs.GetString("buyinapp"));
		Assert.True(Purchaser.buyInApp);
		Assert.Equal(RenderMode.WorldSpace, GameObject.Find("Buy Now").GetComponent<Canvas>().renderMode);
		Assert.Equal("town4", go());
	}
}
