/*
 * Builds up to four horizontally scrolling background strips, each a row of sprite tiles parented
 * to one empty layer object per strip. Start measures the orthographic camera view, places every
 * layer object at the left edge of that view, and lays five tiles for each layer whose sprite is
 * assigned. Each frame, Update slides every layer by its own speed. Once a layer's oldest tracked
 * tile has passed fully beyond the camera's left edge, Update destroys it and newBackground
 * appends a new tile at the right end of the row. The numbers in tile names tie the steps
 * together, because newBackground uses them to find the next tile to track.
 */
using UnityEngine;

public class AnimationBG : MonoBehaviour {

	/// <summary>
	/// When true, or when Time.timeScale is 0, Update neither moves layers nor recycles tiles.
	/// </summary>
	public bool pause;

	/// <summary>
	/// Sorting order of layer 1 tiles. Layers 2, 3 and 4 use this value minus 1, 2 and 3, so layer
	/// 1 draws in front.
	/// </summary>
	public int setOrderLayer;

	public Sprite BG1Sprite;
	protected GameObject layerObj1;
	public float layer1Speed;
	/// <summary>
	/// Oldest tile still tracked for layer 1, and the only one Update tests for leaving the view.
	/// It stays null when the layer has no sprite, and the other layers' fields work the same way.
	/// </summary>
	protected GameObject currentFirstObj_layer1;
	/// <summary>
	/// Number in the name of the tile held in currentFirstObj_layer1. It starts at 1 and advances
	/// by one each time that tile is destroyed.
	/// </summary>
	protected int currentNumberObj_layer1;
	public bool setYLayer1;
	public float posYLayer1;
	/// <summary>
	/// Alpha for layer 1 tiles. A value of 0 keeps the renderer's default colour rather than making
	/// the tiles invisible.
	/// </summary>
	public float alphaLayer1;

	public Sprite BG2Sprite;
	protected GameObject layerObj2;
	public float layer2Speed;
	protected GameObject currentFirstObj_layer2;
	protected int currentNumberObj_layer2;
	public bool setYLayer2;
	public float posYLayer2;
	public float alphaLayer2;

	public Sprite BG3Sprite;
	protected GameObject layerObj3;
	public float layer3Speed;
	protected GameObject currentFirstObj_layer3;
	protected int currentNumberObj_layer3;
	public bool setYLayer3;
	public float posYLayer3;
	public float alphaLayer3;

	public Sprite BG4Sprite;
	protected GameObject layerObj4;
	public float layer4Speed;
	protected GameObject currentFirstObj_layer4;
	protected int currentNumberObj_layer4;
	public bool setYLayer4;
	public float posYLayer4;
	public float alphaLayer4;

	/// <summary>
	/// Direction multiplier for layer motion. Start sets it to -1, so positive speeds move layers
	/// left.
	/// </summary>
	protected int side;
	/// <summary>
	/// Highest tile number created so far for each layer. Each new tile takes the next number,
	/// which also fixes its slot in the row.
	/// </summary>
	protected int BG1_count;
	protected int BG2_count;
	protected int BG3_count;
	protected int BG4_count;
	/// <summary>
	/// Full width and height of the orthographic camera view in world units, set once in Start.
	/// </summary>
	protected float c_width;
	protected float c_height;

	void Start () {
		side = -1;

		// Orthographic size is half the view height; for example, size 5 and aspect 1.6 give a
		// height of 10 and a width of 16.
		c_height = 2f * Camera.main.orthographicSize;
		c_width = c_height * Camera.main.aspect;
		layerObj1 = new GameObject();
		layerObj1.name = "backgroundLayer1";
		Vector3 pLayerObj = layerObj1.transform.position;
		// The layer origin goes at minus half the view width, which is the view's left edge when
		// the camera is at x 0. Tile 1 starts here.
		pLayerObj.x = -(c_width/2);
		layerObj1.transform.position = pLayerObj;

		layerObj2 = new GameObject();
		layerObj2.name = "backgroundLayer2";
		pLayerObj = layerObj2.transform.position;
		pLayerObj.x = -(c_width/2);
		layerObj2.transform.position = pLayerObj;

		layerObj3 = new GameObject();
		layerObj3.name = "backgroundLayer3";
		pLayerObj = layerObj3.transform.position;
		pLayerObj.x = -(c_width/2);
		layerObj3.transform.position = pLayerObj;

		layerObj4 = new GameObject();
		layerObj4.name = "backgroundLayer4";
		pLayerObj = layerObj4.transform.position;
		pLayerObj.x = -(c_width/2);
		layerObj4.transform.position = pLayerObj;


		BG1_count = 0;
		BG2_count = 0;
		BG3_count = 0;
		BG4_count = 0;
		currentNumberObj_layer1 = 1;
		currentNumberObj_layer2 = 1;
		currentNumberObj_layer3 = 1;
		currentNumberObj_layer4 = 1;
		// Makes five tiles per layer, with the layers filled in turn on each pass. A null sprite
		// skips its layer entirely, leaving that layer's tracked tile null.
		for(int a=1; a<=5; a++)	{
			if(BG1Sprite!=null) {
				BG1_count++;
				newBackground(BG1_count,1,BG1Sprite);
			}
			if(BG2Sprite!=null) {
				BG2_count++;
				newBackground(BG2_count,2,BG2Sprite);
			}
			if(BG3Sprite!=null) {
				BG3_count++;
				newBackground(BG3_count,3,BG3Sprite);
			}
			if(BG4Sprite!=null) {
				BG4_count++;
				newBackground(BG4_count,4,BG4Sprite);
			}
		}

	}

	/// <summary>
	/// Creates tile number `number` for a layer, names it bg&lt;layer&gt;_&lt;number&gt; and places
	/// it in slot number-1 of the row. Parenting comes before the Find, so on the first call the
	/// lookup returns the tile just created as the tracked tile. On later calls it finds the tile
	/// whose number Update has just advanced.
	/// </summary>
	protected virtual void newBackground(int number, int layerGroup, Sprite sp) {
		GameObject newBG = new GameObject();
		newBG.AddComponent<SpriteRenderer>();
		newBG.GetComponent<SpriteRenderer>().sprite = sp;
		newBG.name = "bg" + layerGroup + "_" + number;

		Vector3 layerPos = new Vector3(0,0,0);
		// -9999 means no fixed Y, so a configured Y of exactly -9999 is handled the same way.
		float posy=-9999;
		if(layerGroup == 1) {
			newBG.transform.parent=layerObj1.transform;
			layerPos=layerObj1.transform.position;
			currentFirstObj_layer1=GameObject.Find(layerObj1.name+"/bg1_"+currentNumberObj_layer1);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer;
			if(setYLayer1) {
				posy=posYLayer1;
			}
			if(alphaLayer1!=0) {
				newBG.GetComponent<SpriteRenderer>().color=new Color(1,1,1,alphaLayer1);
			}
		}else if(layerGroup == 2) {
			newBG.transform.parent=layerObj2.transform;
			layerPos=layerObj2.transform.position;
			currentFirstObj_layer2=GameObject.Find(layerObj2.name+"/bg2_"+currentNumberObj_layer2);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-1;
			if(setYLayer2) {
				posy=posYLayer2;
			}
			if(alphaLayer2!=0) {
				newBG.GetComponent<SpriteRenderer>().color=new Color(1,1,1,alphaLayer2);
			}
		} else if(layerGroup == 3) {
			newBG.transform.parent=layerObj3.transform;
			layerPos=layerObj3.transform.position;
			currentFirstObj_layer3=GameObject.Find(layerObj3.name+"/bg3_"+currentNumberObj_layer3);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-2;
			if(setYLayer3) {
				posy=posYLayer3;
			}
			if(alphaLayer3!=0) {
				newBG.GetComponent<SpriteRenderer>().color=new Color(1,1,1,alphaLayer3);
			}
		} else if(layerGroup == 4) {
			newBG.transform.parent=layerObj4.transform;
			layerPos=layerObj4.transform.position;
			currentFirstObj_layer4=GameObject.Find(layerObj4.name+"/bg4_"+currentNumberObj_layer4);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-3;
			if(setYLayer4) {
				posy=posYLayer4;
			}
			if(alphaLayer4!=0) {
				newBG.GetComponent<SpriteRenderer>().color=new Color(1,1,1,alphaLayer4);
			}
		}

		Vector3 bgpos = newBG.transform.position;
		// Size comes from the renderer's world bounds, so the tile's scale is included.
		Bounds bounds=newBG.GetComponent<SpriteRenderer>().bounds;
		float width =  bounds.max.x-bounds.min.x;
		float height = bounds.max.y-bounds.min.y;

		// Offset from the layer's current origin. Because earlier tiles moved along with the
		// layer, the new tile abuts the previous last one; for example, width 4 and number 6 give
		// origin + 20.
		bgpos.x = layerPos.x + width * (number-1);
		if(posy!=-9999) {
			bgpos.y=posy;
		} else {
			// Without a fixed Y, the tile's bottom edge sits half the view height below world y 0.
			bgpos.y = -(c_height/2)+height/2;
		}

		newBG.transform.position = bgpos;
	}

	/// <summary>
	/// Destroys target once its right edge is left of the view's left edge, and reports whether it
	/// did. For example, with camera x 0, view width 10 and a tile of width 4 at x -7.5, the right
	/// edge is -5.5, which is below -5, so the tile is destroyed. Unity defers the actual
	/// destruction to the end of the frame.
	/// </summary>
	protected bool checkDistanceDestroy(GameObject target) {
		bool destroyed = false;
		Vector3 camPos = Camera.main.transform.position;
		Vector3 targetPos = target.transform.position;
		Bounds bounds=target.GetComponent<SpriteRenderer>().bounds;
		float width =  bounds.max.x-bounds.min.x;
		if(targetPos.x+(width/2) <camPos.x-(c_width/2)) {
			Destroy(target);
			destroyed = true;
		}
		return destroyed;
	}

	// Update is called once per frame
	protected virtual void Update () {
		print(Time.timeScale);
		// Motion is added per frame and not scaled by Time.deltaTime, so the speed in world units
		// per second follows the frame rate.
		if(!pause && Time.timeScale!=0) {
			Debug.Log ("supper");
			Vector3 pLayerObj = layerObj1.transform.position;
			pLayerObj.x += layer1Speed*side;
			layerObj1.transform.position = pLayerObj;


			// On a recycle, BG1_count picks the slot after the last tile, and
			// currentNumberObj_layer1 names the next-oldest tile for newBackground to track.
			if(currentFirstObj_layer1!=null&&checkDistanceDestroy(currentFirstObj_layer1)==true) {
				BG1_count++;
				currentNumberObj_layer1++;
				newBackground(BG1_count,1,BG1Sprite);
			}

			pLayerObj = layerObj2.transform.position;
			pLayerObj.x += layer2Speed*side;
			layerObj2.transform.position = pLayerObj;

			if(currentFirstObj_layer2!=null&&checkDistanceDestroy(currentFirstObj_layer2)==true) {
				BG2_count++;
				currentNumberObj_layer2++;
				newBackground(BG2_count,2,BG2Sprite);
			}

			pLayerObj = layerObj3.transform.position;
			pLayerObj.x += layer3Speed*side;
			layerObj3.transform.position = pLayerObj;

			if(currentFirstObj_layer3!=null&&checkDistanceDestroy(currentFirstObj_layer3)==true) {
				BG3_count++;
				currentNumberObj_layer3++;
				newBackground(BG3_count,3,BG3Sprite);
			}

			pLayerObj = layerObj4.transform.position;
			pLayerObj.x += layer4Speed*side;
			layerObj4.transform.position = pLayerObj;

			if(currentFirstObj_layer4!=null&&checkDistanceDestroy(currentFirstObj_layer4)==true) {
				BG4_count++;
				currentNumberObj_layer4++;
				newBackground(BG4_count,4,BG4Sprite);
			}
		}
	}
}
