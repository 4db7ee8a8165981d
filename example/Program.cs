// The start: plays the host's part of Unity for the boot. It builds each scene's objects when the
// game loads the scene, runs frames, ends the logo animation as its animation event would, presses
// Play on the main menu, and prints where the game went.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		GameObject logo = null;
		mainmenu menu = null;
		Engine.SceneLoaded += scene =>
		{
			Console.WriteLine("Scene \"" + scene + "\"");
			if (scene == "Logo Scene") logo = new GameObject("Logo", typeof(LogoProcess), typeof(SceneAnalytics));
			if (scene == "UI Main Menu") menu = new GameObject("Main Menu", typeof(mainmenu)).GetComponent<mainmenu>();
		};
		Engine.LoadScene("Logo Scene");
		Engine.Frames(50);
		logo.SendMessage("gotoMainMenu");
		Engine.Frame();
		Console.WriteLine("The game loaded \"" + Application.loadedLevelName + "\"");
		Engine.Frames(10);
		menu.playClick();
		Engine.Frame();
		Console.WriteLine("Play loaded \"" + Application.loadedLevelName + "\"");
	}
}
