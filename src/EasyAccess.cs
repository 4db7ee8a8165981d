/*
 * Static helpers that read or change a GameObject's velocity, sprite color, position, size and
 * rotation, plus a straight-line interpolation; EA inherits both helper classes and adds nothing.
 * Setters copy the struct value, change one field and assign it back.
 */
using UnityEngine;

public class EA : EasyAccessG1{

}

public class EasyAccessBase {
	// Get : Speed.
	public static Vector2 		G0_getSpeed(GameObject target)					{ 	return target.GetComponent<Rigidbody2D>().velocity; }
	// Set : Speed.
	public static void 			G0_setSpeedX (GameObject target, float speed)	{ Vector2 temp = target.GetComponent<Rigidbody2D>().velocity; temp.x= speed; target.GetComponent<Rigidbody2D>().velocity = temp; }
	public static void 			G0_setSpeedY (GameObject target, float speed)	{ Vector2 temp = target.GetComponent<Rigidbody2D>().velocity; temp.y= speed; target.GetComponent<Rigidbody2D>().velocity = temp; }
	// Set : color
	public static void 			G0_setAlpha(GameObject target,float alpha)		{ 	SpriteRenderer render = target.GetComponent<SpriteRenderer>(); Color c = render.color; c.a = alpha; render.color = c; }
	/// <summary>
	/// Ignores the current color; all four channels come from the arguments.
	/// </summary>
	public static void 			G0_setColor(GameObject target, float r, float g, float b, float a) { SpriteRenderer render = target.GetComponent<SpriteRenderer>(); Color c = render.color; c = new Color(r, g, b, a); render.color = c; }
	// Get and Set : Position.
	public static Vector2 		G0_getPosition(GameObject target)				{ 	return target.transform.position; }
	public static void 			G0_setPosition(GameObject target, float x, float y)
																				{ Vector3 temp = target.transform.position; temp.x = x; temp.y = y; target.transform.position = temp; }
	// Get : Size.
	public static Vector2 		G0_getSize(GameObject target)					{ 	return target.GetComponent<Renderer>().bounds.size; }
	// Set : Rotation.
	public static void 			G0_setRotation(GameObject target,float degree)	{ target.transform.eulerAngles = Vector3.forward * degree; }

	// Find : Linear.
	public static float			G0_FindLinear(float x1, float y1, float x2, float y2, float findx) {
		// Uses the line through both points: (0,1) and (2,5) give slope 2 and offset 1, so findx 3
		// returns 7; equal x values give an infinite or NaN slope.
		float slope, offset;
		// (x1,y1)-----(x2,y2)
		
		slope = (y2-y1)/(x2-x1);
		offset = y2-slope*x2;
		
		return slope*findx + offset;
	}
}

public class EasyAccessG1 : EasyAccessBase
{
	public static string G1_GetTag(GameObject target)
	{
		// Throws if the target has no Properties component; returns its tagObj field, not the
		// Unity tag.
		return target.GetComponent<Properties>().tagObj;
	}

	//:: Exam
	public static string G1_HelloWorld() { return "Hello World"; }


}
