/*
 * Builds request URLs for uploading two data values and for downloading saved slots, both keyed by
 * the static id with an MD5 of id plus a fixed suffix as password. Each call stores the URL in
 * url_update and returns it without sending anything.
 */
using UnityEngine;

public class updatedata : MonoBehaviour {
	public static string url_update;
	public static string id = "12345";
	
	public static string upload(string s01,string s02){
		url_update = string.Format("http://game-api.example/api/duck_life_space/user_update.php?username={0}&password={1}&data01={2}&data02={3}",id,MD5.Md5Sum(id+"SALT_PLACEHOLDER"),WWW.EscapeURL(s01),WWW.EscapeURL(s02));
		return url_update;
	}
	
	public static string download(){
		url_update = string.Format("http://game-api.example/api/duck_life_space/user_login.php?username={0}&password={1}&slots=01,02,03,04,05,06,07",id,MD5.Md5Sum(id+"SALT_PLACEHOLDER"));
		return url_update;
	}
	
	void Update () {
	
	}
}
