/*
 * Variant of the scrolling background whose layers follow the camera instead of sliding at a fixed
 * speed. Each frame a layer is placed at the camera position times its ParallaxMul value,
 * optionally with its Y pinned to the camera's. The inherited recycling still destroys a tile that
 * has left the view and appends a new one. newBackground lays tiles as the base class does but
 * sets no alpha, and it can flatten a tile onto its layer's Y.
 */
using UnityEngine;

public class ExtraAnimationBG : AnimationBG {

	/// <summary>
	/// When true, tiles sit at local Y 0 in their layer and every layer's Y matches the camera's,
	/// so layers track the camera only horizontally.
	/// </summary>
	public bool locky;

	/// <summary>
	/// Parallax factor for layer 1. A value of 1 keeps the layer fixed on screen and 0 keeps it
	/// fixed in the world; for example, camera x 10 and factor 0.5 put the layer at x 5.
	/// </summary>
	public float ParallaxMul1 = 1.0f;
	public float ParallaxMul2 = 1.0f;
	public float ParallaxMul3 = 1.0f;
	public float ParallaxMul4 = 1.0f;

	protected override void newBackground(int number, int layerGroup, Sprite sp) {

		GameObject newBG = new GameObject();
		newBG.AddComponent<SpriteRenderer>();
		newBG.GetComponent<SpriteRenderer>().sprite = sp;
		newBG.name = "bg" + layerGroup + "_" + number;

		Vector3 layerPos = new Vector3(0,0,0);
		float posy=-9999;
		if(layerGroup == 1) {
			newBG.transform.parent=layerObj1.transform;
			layerPos=layerObj1.transform.position;
			currentFirstObj_layer1=GameObject.Find(layerObj1.name+"/bg1_"+currentNumberObj_layer1);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer;
			if(setYLayer1) {
				posy=posYLayer1;
			}
		}else if(layerGroup == 2) {
			newBG.transform.parent=layerObj2.transform;
			layerPos=layerObj2.transform.position;
			currentFirstObj_layer2=GameObject.Find(layerObj2.name+"/bg2_"+currentNumberObj_layer2);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-1;
			if(setYLayer2) {
				posy=posYLayer2;
			}
		} else if(layerGroup == 3) {
			newBG.transform.parent=layerObj3.transform;
			layerPos=layerObj3.transform.position;
			currentFirstObj_layer3=GameObject.Find(layerObj3.name+"/bg3_"+currentNumberObj_layer3);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-2;
			if(setYLayer3) {
				posy=posYLayer3;
			}
		} else if(layerGroup == 4) {
			newBG.transform.parent=layerObj4.transform;
			layerPos=layerObj4.transform.position;
			currentFirstObj_layer4=GameObject.Find(layerObj4.name+"/bg4_"+currentNumberObj_layer4);
			newBG.GetComponent<SpriteRenderer> ().sortingOrder = setOrderLayer-3;
			if(setYLayer4) {
				posy=posYLayer4;
			}
		}

		Vector3 bgpos = newBG.transform.position;
		Bounds bounds=newBG.GetComponent<SpriteRenderer>().bounds;
		float width =  bounds.max.x-bounds.min.x;
		float height = bounds.max.y-bounds.min.y;

		// Tiles are laid edge to edge from the layer origin, e.g. width 4 and number 3 give layerPos.x +
		// 8.
		bgpos.x = layerPos.x + width * (number-1);
		bgpos.y = 0;
		if(posy!=-9999) {
			bgpos.y=posy;
		} else {
			bgpos.y = -(c_height/2)+height/2;
		}

		newBG.transform.position = bgpos;

		if (locky) {
			// Passing through Vector2 drops the local Z, so writing it back sets local Z to 0 as
			// well as local Y.
			Vector2 v2 = newBG.transform.localPosition;
			v2.y = 0;
			newBG.transform.localPosition = v2;
		}

		Debug.Log ("extra");
	}

	/// <summary>
	/// Unlike the base Update, this checks only pause, so layers still follow the camera when
	/// Time.timeScale is 0.
	/// </summary>
	protected override void Update() {
		if(!pause) {
			Debug.Log ("sub");
			// The whole vector is scaled, Z included, and the layer is placed absolutely, so the
			// starting offset set in Start is replaced on the first frame.
			layerObj1.transform.position = Camera.main.transform.position*ParallaxMul1;
			if (locky) {
				Vector3 v1 = layerObj1.transform.position;
				v1.y = Camera.main.transform.position.y;
				layerObj1.transform.position = v1;
			}

			if(currentFirstObj_layer1!=null&&checkDistanceDestroy(currentFirstObj_layer1)==true) {
				BG1_count++;
				currentNumberObj_layer1++;
				newBackground(BG1_count,1,BG1Sprite);
			}

			layerObj2.transform.position = Camera.main.transform.position*ParallaxMul2;

			if (locky) {
				Vector3 v2 = layerObj2.transform.position;
				v2.y = Camera.main.transform.position.y;
				layerObj2.transform.position = v2;
			}


			if(currentFirstObj_layer2!=null&&checkDistanceDestroy(currentFirstObj_layer2)==true) {
				BG2_count++;
				currentNumberObj_layer2++;
				newBackground(BG2_count,2,BG2Sprite);
			}

			layerObj3.transform.position = Camera.main.transform.position*ParallaxMul3;

			if (locky) {
				Vector3 v3 = layerObj3.transform.position;
				v3.y = Camera.main.transform.position.y;
				layerObj3.transform.position = v3;
			}

			if(currentFirstObj_layer3!=null&&checkDistanceDestroy(currentFirstObj_layer3)==true) {
				BG3_count++;
				currentNumberObj_layer3++;
				newBackground(BG3_count,3,BG3Sprite);
			}

			layerObj4.transform.position = Camera.main.transform.position*ParallaxMul4;

			if (locky) {
				Vector3 v4 = layerObj4.transform.position;
				v4.y = Camera.main.transform.position.y;
				layerObj4.transform.position = v4;
			}

			if(currentFirstObj_layer4!=null&&checkDistanceDestroy(currentFirstObj_layer4)==true) {
				BG4_count++;
				currentNumberObj_layer4++;
				newBackground(BG4_count,4,BG4Sprite);
			}
		}
	}
}
