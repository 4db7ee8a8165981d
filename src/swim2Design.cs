using UnityEngine;


public class swim2Design
{
	/// <summary>
	/// Starts empty, so Length is 0 until another array is assigned.
	/// </summary>
	public static int[] startlist = new int[0] ; //ไอ้นี่สำหรับการ start กี่อัน
}
