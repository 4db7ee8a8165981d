// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in service: it is not rebuilt.
// Nothing goes on the network. Its setting (the host's) names the player this device signs in as
// and that player's friends; LogIn signs that player in, Friends answers their friends.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public class FBFriend
	{
		public string id;
		public string name;
		/// <summary>The address of the friend's picture.</summary>
		public string picture;
	}

	public static class FB
	{
		/// <summary>Setting: the id of the player who signs in, "" for none (sign-in then fails).</summary>
		public static string player = "";
		/// <summary>Setting: that player's friends.</summary>
		public static readonly List<FBFriend> friends = new List<FBFriend>();

		static bool loggedIn;
		/// <summary>The signed-in player's id; null when nobody is signed in.</summary>
		public static string UserId => loggedIn ? player : null;

		/// <summary>Signs in the player of the setting; false when there is none.</summary>
		public static bool LogIn()
		{
			loggedIn = player != "";
			return loggedIn;
		}

		/// <summary>The signed-in player's friends (none when nobody is signed in).</summary>
		public static List<FBFriend> Friends() => loggedIn ? new List<FBFriend>(friends) : new List<FBFriend>();
	}
}
