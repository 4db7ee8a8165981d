using UnityEngine;

/// <summary>
/// Scrolls up to four background layers. Each layer is an empty parent holding sprite tiles laid
/// end to end, and a tile that leaves the left edge of the camera is replaced by a new one at the
/// end of the row.
/// </summary>
public class AnimationBG_SVG : MonoBehaviour {

	public bool pause = false;
	public bool cameraMove = false;

	private Camera cam;
	
	// BG
	
	public GameObject BG1Sprite;
	protected GameObject layerObj1;
	public float layer1Speed;
	protected GameObject currentFirstObj_layer1;
	protected int currentNumberObj_layer1 = 0;
	public bool setYLayer1 = false;
	public float posYLayer1 = 0;
	public GameObject BG2Sprite;
	protected GameObject layerObj2;
	public float layer2Speed;
	protected GameObject currentFirstObj_layer2;
	protected int currentNumberObj_layer2 = 0;
	public bool setYLayer2 = false;
	public float posYLayer2 = 0;
	public GameObject BG3Sprite;
	protected GameObject layerObj3;
	public float layer3Speed;
	protected GameObject currentFirstObj_layer3;
	protected int currentNumberObj_layer3 = 0;
	public bool setYLayer3 = false;
	public float posYLayer3 = 0;
	public GameObject BG4Sprite;
	protected GameObject layerObj4;
	public float layer4Speed;
	protected GameObject currentFirstObj_layer4;
	protected int currentNumberObj_layer4 = 0;
	public bool setYLayer4 = false;
	public float posYLayer4 = 0;
	
	// scrolling to camera move
	
	protected int side = 0;
	
	// count of background
	
	protected int BG1_count = 0;
	protected int BG2_count = 0;
	protected int BG3_count = 0;
	protected int BG4_count = 0;
	
	// size of camera
	protected float c_width;
	protected float c_height;
	
	
	// Use this for initialization
	void Start () {
		
		cam = Camera.main;
		
	
		// A value of -1 moves layers toward negative x, so each frame adds speed * -1 to the layer
		// x.
		side = -1;
		
		// get size of camera
		c_height = 2f * Camera.main.orthographicSize;
		// Example: orthographicSize 5 and aspect 1.6 give a height of 10 and a width of 16 world
		// units.
		c_width = c_height * Camera.main.aspect;
		
		// create layer for assign
		layerObj1 = new GameObject();
		layerObj1.name = "backgroundLayer1";
		
		// set position
		Vector3 tempPos = layerObj1.transform.position;
		// Each layer parent starts at the left edge of the camera view, so tile 1 of every layer
		// is centred on that edge.
		tempPos.x = - (c_width / 2f);
		layerObj1.transform.position = tempPos;
		
		// create layer for assign
		layerObj2 = new GameObject();
		layerObj2.name = "backgroundLayer2";
		
		// set position
		tempPos = layerObj2.transform.position;
		tempPos.x = - (c_width / 2f);
		layerObj2.transform.position = tempPos;
		
		
		// create layer for assign
		layerObj3 = new GameObject();
		layerObj3.name = "backgroundLayer3";
		
		// set position
		tempPos = layerObj3.transform.position;
		tempPos.x = - (c_width / 2f);
		layerObj3.transform.position = tempPos;
		
		// create layer for assign
		layerObj4 = new GameObject();
		layerObj4.name = "backgroundLayer4";
		
		// set position
		tempPos = layerObj4.transform.position;
		tempPos.x = - (c_width / 2f);
		layerObj4.transform.position = tempPos;
		
		
		// init
		BG1_count = 0;
		BG2_count = 0;
		BG3_count = 0;
		BG4_count = 0;
		// Tile names start at 1, so the first tile to watch in each layer is "bgN_1".
		currentNumberObj_layer1 = 1;
		currentNumberObj_layer2 = 1;
		currentNumberObj_layer3 = 1;
		currentNumberObj_layer4 = 1;
		
		// Five tiles are placed per layer. They must cover the camera width plus one tile, or a
		// gap shows before a replacement tile is added.
		for (int i = 1; i <= 5; i++ ) {
			
			// use four separate BG sprite
			if (BG1Sprite != null) {
				
				BG1_count++;
				// new background
				// first param is the number of the BG
				// second param is layer group number
				// third param is Sprite
				newBackground (BG1_count, 1, BG1Sprite);

			}
			if (BG2Sprite != null) {
				
				BG2_count++;
				// new background in group 2
				newBackground (BG2_count, 2, BG2Sprite);

			}
			if (BG3Sprite != null) {
				
				BG3_count++;
				// new background	in group 3
				newBackground (BG3_count, 3, BG3Sprite);

			}
			if (BG4Sprite != null) {
				
				BG4_count++;
				
				// new background	in group 4
				newBackground (BG4_count, 4, BG4Sprite);

			}
		
		} // for
		
	}
	
	/// <summary>
	/// The tile number fixes the x offset inside the layer. Example: a tile 8 wide with number 3
	/// sits 16 units right of the layer origin.
	/// </summary>
	virtual protected void newBackground(int number, int layerGroup, GameObject sp) {
		
		// clone instance
		GameObject bgObj = Instantiate(sp);
		
		// assign name
		bgObj.name = "bg" + layerGroup + "_" + number;
		

		// default is on the left end of camera
		Vector3 tempLayerPos = new Vector3 (0f,0f,0f);
		// -9999 marks "no fixed Y", so a posY value of exactly -9999 is treated as unset.
		float tempLayerPosY = -9999f;
		float tempLayerPosZ = 0f;
		
		// layer 1
		if (layerGroup == 1) {
			
			// assign layer
			bgObj.transform.parent = layerObj1.transform;
			
			// find obj
			
			tempLayerPos = layerObj1.transform.position;
			// The tracked first tile is found again by name each time a tile is added, so the
			// bgN_number names must stay unique under each parent.
			currentFirstObj_layer1 = GameObject.Find(layerObj1.name + "/bg1_" + currentNumberObj_layer1);
			
			if (setYLayer1 == true) {
				
				tempLayerPosY = posYLayer1;
				
			}
			
			// The z values 10, 12, 13 and 14 set the depth order of the layers, with layer 1
			// nearest the camera.
			tempLayerPosZ = 10f;

		} 
		
		// layer 2
		else if (layerGroup == 2) {
			
			// assign layer
			bgObj.transform.parent = layerObj2.transform;
			
			// find obj
			
			tempLayerPos = layerObj2.transform.position;
			currentFirstObj_layer2 = GameObject.Find(layerObj2.name + "/bg2_" + currentNumberObj_layer2);
			
			if (setYLayer2 == true) {
				
				tempLayerPosY = posYLayer2;
				
			}
			
			tempLayerPosZ = 12f;

		} 
		
		// layer 3
		else if (layerGroup == 3) {
			
			// assign layer
			bgObj.transform.parent = layerObj3.transform;
			
			// find obj
			
			tempLayerPos = layerObj3.transform.position;
			currentFirstObj_layer3 = GameObject.Find(layerObj3.name + "/bg3_" + currentNumberObj_layer3);
			
			if (setYLayer3 == true) {
				
				tempLayerPosY = posYLayer3;
				
			}
			
			tempLayerPosZ = 13f;
			

		} 
		
		// layer 4
		else if (layerGroup == 4) {
			
			// assign layer
			bgObj.transform.parent = layerObj4.transform;
			
			// find obj
			
			tempLayerPos = layerObj4.transform.position;
			currentFirstObj_layer4 = GameObject.Find(layerObj4.name + "/bg4_" + currentNumberObj_layer4);
			
			if (setYLayer4 == true) {
				
				tempLayerPosY = posYLayer4;
				
			}
			
			tempLayerPosZ = 14f;

		} 
		
		
		// set the position
		
		// get position
		Vector3 tempPos = bgObj.transform.position;
		
		// get size of sprite
		Bounds bounds = bgObj.GetComponent<MeshRenderer>().bounds;
		
		// get width of sprite
		float tempWidth = bounds.max.x - bounds.min.x; 
		float tempHeight = bounds.max.y - bounds.min.y; 
		
		// set X position by the number from parameter
		tempPos.x = tempLayerPos.x + tempWidth * (number - 1);
		
		// if Y is set
		if (tempLayerPosY != -9999f) {	
			
			// The fixed Y is taken as a world position, not an offset from the layer.
			tempPos.y = tempLayerPosY;
			
		} else {
			
			// base on camera and make above the bottom end of camera
			tempPos.y = - (c_height / 2f) + tempHeight / 2f;
			
		}
		
		// This sets the world position after the tile is parented, so the parent's x offset is
		// added explicitly above.
		tempPos.z = tempLayerPosZ;
		
		// apply
		bgObj.transform.position = tempPos;
		
	}
	
	// check viewport
	protected bool checkDistanceDestroy(GameObject target) {
		
		// The result is true only when the tile was destroyed. Callers use it as the signal to add
		// the next tile.
		bool destroyed = false;
		
		// get cam position
		Vector3 camPos = Camera.main.transform.position;
		
		// get background position
		Vector3 bgPos = target.transform.position;
		
		// get size of sprite
		Bounds bounds = target.GetComponent<MeshRenderer>().bounds;
		
		// get width of sprite
		float tempWidth = bounds.max.x - bounds.min.x; 
		
		// if background pos left is smaller than camera pos left, the background is out of view, so destory it
		if (bgPos.x + tempWidth / 2f < camPos.x - c_width / 2f) {
			
			// destroy
			Destroy(target);
			
			// Destroy takes effect at the end of the frame. The caller moves on to the next tile
			// by number, not through this reference.
			destroyed = true;
			
		}
		
		return destroyed;
		
	}
	
	// Update is called once per frame
	virtual protected void Update () {
		
		print(Time.timeScale);
		
		// A time scale of 0 also stops scrolling, because movement is per frame and does not use
		// deltaTime.
		if (pause == false && Time.timeScale != 0) {
			
			// move background
			Vector3 tempLayerPos = layerObj1.transform.position;
			
			// When cameraMove is true, layer 1 does not move at all. Only layers 2 to 4 follow the
			// camera.
			if (cameraMove == false) {
				
				// The speed is a distance per frame, so the scroll rate depends on the frame rate.
				tempLayerPos.x = tempLayerPos.x + (layer1Speed * side);
			
				// move
				layerObj1.transform.position = tempLayerPos;
				
			}
		
			// if current one is too close, create another
			if (currentFirstObj_layer1 != null) {
				
				// At most one tile per layer is replaced each frame.
				if (checkDistanceDestroy(currentFirstObj_layer1) == true) {
					
					// count + 1
					BG1_count++;
					
					// increase currentNumberObj
					currentNumberObj_layer1++;

					// new background
					newBackground(BG1_count, 1, BG1Sprite);
					
				}
				
			}
			
			// move background
			tempLayerPos = layerObj2.transform.position;
			
			if (cameraMove == false) {
				
				tempLayerPos.x = tempLayerPos.x + (layer2Speed * side);
			
				// move
				layerObj2.transform.position = tempLayerPos;
				
			} else {
				
				Vector3 camPos = cam.transform.position;
				
				// Parallax factor 0.1: the layer moves at one tenth of the camera's movement.
				// Example: a camera at x 20 puts the layer at 1.
				camPos.x = (camPos.x * 0.1f) - 1; 
				
				tempLayerPos.x = camPos.x;
				
				// move
				layerObj2.transform.position = tempLayerPos;
				
			}
			
			// if current one is too close, create another
			if (currentFirstObj_layer2 != null) {
				
				if (checkDistanceDestroy(currentFirstObj_layer2) == true) {
					
					// count + 1
					BG2_count++;
					
					// increase currentNumberObj
					currentNumberObj_layer2++;

					// new background
					newBackground(BG2_count, 2, BG2Sprite);
					
				}
				
			}
			
			// move background
			tempLayerPos = layerObj3.transform.position;
			
			if (cameraMove == false) {
				
				tempLayerPos.x = tempLayerPos.x + (layer3Speed * side);
			
				// move
				layerObj3.transform.position = tempLayerPos;
			} else {
				
				Vector3 camPos = cam.transform.position;
				
				// Factor 0.5. Example: a camera at x 20 puts the layer at 9.
				camPos.x = (camPos.x * 0.5f) - 1; 
				
				tempLayerPos.x = camPos.x;
				
				// move
				layerObj3.transform.position = tempLayerPos;
			}
			
			// if current one is too close, create another
			if (currentFirstObj_layer3 != null) {
				
				if (checkDistanceDestroy(currentFirstObj_layer3) == true) {
					
					// count + 1
					BG3_count++;
					
					// increase currentNumberObj
					currentNumberObj_layer3++;

					// new background
					newBackground(BG3_count, 3, BG3Sprite);
					
				}
				
			}
			
			// move background
			tempLayerPos = layerObj4.transform.position;
			
			if (cameraMove == false) {
				
				tempLayerPos.x = tempLayerPos.x + (layer4Speed * side);
			
				// move
				layerObj4.transform.position = tempLayerPos;
				
			} else {
				
				Vector3 camPos = cam.transform.position;
				
				// Factor 0.8. Example: a camera at x 20 puts the layer at 15.
				camPos.x = (camPos.x * 0.8f) - 1; 
				
				tempLayerPos.x = camPos.x;
				
				// move
				layerObj4.transform.position = tempLayerPos;
				
			}
			
			// if current one is too close, create another
			if (currentFirstObj_layer4 != null) {
				
				if (checkDistanceDestroy(currentFirstObj_layer4) == true) {
					
					// count + 1
					BG4_count++;
					
					// increase currentNumberObj
					currentNumberObj_layer4++;

					// new background
					newBackground(BG4_count, 4, BG4Sprite);
					
				}
				
			}
		
		
		
		} // if pause
		
		
	}
}
