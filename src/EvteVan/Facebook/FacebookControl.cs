/*
 * Logs in at start when autoFacebookLogin is set, then copies the friend list into PlayerPrefs
 * twice: as numbered per-friend keys with a count, and as the XML container under FBUsers.
 * GetFriendData reads that XML back without a login in the current session.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using Facebook.Unity;
namespace EvteVan.Facebook{
	public class FacebookControl : MonoBehaviour {

		public bool autoFacebookLogin = false;
		[SerializeField]
		private bool facebookLoginStatus;
		public string facebookid="no user";
		public FBUserContainer UserLists;
		
		public void goSelectFriend()
		{
			Application.LoadLevel("onlineselectfriend");
		}
		// Use this for initialization
		void Start () {
		
			FBConnect();

		}
		
		public  void FBConnect () {
			Debug.Log("Login:.." + facebookLoginStatus);
			if(autoFacebookLogin){
				Login();
			}
			
			
		}

		public  void Login () {
			// Friends are fetched only when the login call reports success; otherwise facebookid
			// keeps its previous value.
			facebookLoginStatus = FB.LogIn();
			if(facebookLoginStatus){
				facebookid = FB.UserId;
				CreateXmlTable();
			}
		}
		public void CreateXmlTable()
		{
			List<FBFriend> friends = FB.Friends();
			UserLists = new FBUserContainer();
			UserLists.FBUsers = new FBUser[friends.Count];
			for(int i = 0; i < friends.Count; i++){
				UserLists.FBUsers[i] = new FBUser{ id = friends[i].id, name = friends[i].name, image = friends[i].picture };
				PlayerPrefs.SetString("FB_friend.id." + i, friends[i].id);
				PlayerPrefs.SetString("FB_friend.name." + i, friends[i].name);
				// Null or empty pictures get no key, so a missing pic key means no image.
				if (!string.IsNullOrEmpty(friends[i].picture)) PlayerPrefs.SetString("FB_friend.pic." + i, friends[i].picture);
			}
			PlayerPrefs.SetInt("FB_friend.count", friends.Count);
			UserLists.Save();
		}


		public static void PostToWall (params string[] list) {
			Debug.Log("post to wall");
		}


		public FBUserContainer GetFriendData ()
		{
			return FBUserContainer.Load();
		}
	}
}
