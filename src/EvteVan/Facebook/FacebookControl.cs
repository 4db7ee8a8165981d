using UnityEngine;
using System.Xml.Serialization;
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

			CreateXmlTable();
		}
		public void CreateXmlTable()
		{
		}


		public static void PostToWall (params string[] list) {
			Debug.Log("post to wall");
		}


		public FBUserContainer GetFriendData ()
		{
			return null;
		}
	}
}
