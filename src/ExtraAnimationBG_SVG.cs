/*
 * Parallax background layers built from instantiated prefabs, sized by their MeshRenderer bounds
 * rather than by sprites. newBackground clones a prefab as tile bg<layer>_<number>, places it in
 * its row slot and gives each layer a fixed depth. Update puts each layer at the camera position
 * times its ParallaxMul, shifted by shiftx, while keeping the layer's Z. It then applies per-layer
 * Y rules and replaces the oldest tracked tile once it leaves the view.
 */
using UnityEngine;
using DG.Tweening;
using Sprites;

public class ExtraAnimationBG_SVG : AnimationBG_SVG {

	/// <summary>
	/// Constant X offset added to every layer after its parallax placement.
	/// </summary>
	public float shiftx;
	public bool locky;

	public float ParallaxMul1 = 1.0f;
	public float ParallaxMul2 = 1.0f;
	public float ParallaxMul3 = 1.0f;
	public float ParallaxMul4 = 1.0f;

	public float limitup = 1;
	public float limitdown = -1;
	/// <summary>
	/// When true, layer 4's Y follows the camera even if locky is false.
	/// </summary>
	public bool lockylayer4=true;

	protected override void newBackground(int number, int layerGroup, GameObject sp) {

		Debug.Log ("newBG");

		// Only the clone is renamed, parented and moved here; the sp object itself is left as it
		// is.
		GameObject newBG = Instantiate(sp);

		newBG.name = "bg" + layerGroup + "_" + number;

		Vector3 layerPos = new Vector3(0,0,0);
		float posy=-9999;
		// Depth per layer is 10, 11, 12 and 13 for layers 1 to 4, so higher-numbered layers lie
		// farther along +Z.
		float posz=0;
		if(layerGroup == 1) {
			newBG.transform.parent=layerObj1.transform;
			layerPos=layerObj1.transform.position;
			currentFirstObj_layer1=GameObject.Find(layerObj1.name+"/bg1_"+currentNumberObj_layer1);
			if(setYLayer1) {
				posy=posYLayer1;
			}
			posz=10;
		}else if(layerGroup == 2) {
			newBG.transform.parent=layerObj2.transform;
			layerPos=layerObj2.transform.position;
			currentFirstObj_layer2=GameObject.Find(layerObj2.name+"/bg2_"+currentNumberObj_layer2);
			if(setYLayer2) {
				posy=posYLayer2;
			}
			posz=11;
		} else if(layerGroup == 3) {
			newBG.transform.parent=layerObj3.transform;
			layerPos=layerObj3.transform.position;
			currentFirstObj_layer3=GameObject.Find(layerObj3.name+"/bg3_"+currentNumberObj_layer3);
			if(setYLayer3) {
				posy=posYLayer3;
			}
			posz=12;
		} else if(layerGroup == 4) {
			newBG.transform.parent=layerObj4.transform;
			layerPos=layerObj4.transform.position;
			currentFirstObj_layer4=GameObject.Find(layerObj4.name+"/bg4_"+currentNumberObj_layer4);
			if(setYLayer4) {
				posy=posYLayer4;
			}
			posz=13;
		}

		Vector3 bgpos = newBG.transform.position;
		// The prefab needs a MeshRenderer on its root object, since its world bounds give the tile
		// size.
		Bounds bounds=newBG.GetComponent<MeshRenderer>().bounds;
		float width =  bounds.max.x-bounds.min.x;
		float height = bounds.max.y-bounds.min.y;

		// Tiles are laid edge to edge from the layer origin, e.g. width 5 and number 2 give layerPos.x +
		// 5.
		bgpos.x = layerPos.x + width * (number-1);
		bgpos.y = 0;
		if(posy!=-9999) {
			bgpos.y=posy;
		} else {
			bgpos.y = -(c_height/2)+height/2;
		}
		bgpos.z = posz;

		newBG.transform.position = bgpos;

		if (locky) {
			// Unlike the sprite variant, this keeps local Z and zeroes only local Y.
			Vector3 v2 = newBG.transform.localPosition;
			v2.y = 0;
			newBG.transform.localPosition = v2;
		}

		Debug.Log ("extra");
	}

	protected override void Update() {
		if(!pause) {

			Debug.Log ("update");

			Debug.Log ("sub");
			// The previous Z is saved so that scaling the camera's Z does not move the layer off
			// the depth it already has.
			Vector3 p1=layerObj1.transform.position;
			layerObj1.transform.position = Camera.main.transform.position*ParallaxMul1;
			Vector3 v1 = layerObj1.transform.position;
			v1.x += shiftx;
			v1.z = p1.z;
			layerObj1.transform.position = v1;

			if (locky) {
				
				Vector3 vv1 = layerObj1.transform.position;
				vv1.y = Camera.main.transform.position.y;
				layerObj1.transform.position = vv1;
			}

			if(currentFirstObj_layer1!=null&&checkDistanceDestroy(currentFirstObj_layer1)==true) {
				BG1_count++;
				currentNumberObj_layer1++;
				newBackground(BG1_count,1,BG1Sprite);
			}

			p1=layerObj2.transform.position;
			layerObj2.transform.position = Camera.main.transform.position*ParallaxMul2;
			Vector3 v2 = layerObj2.transform.position;
			v2.x += shiftx;
			v2.z = p1.z;
			layerObj2.transform.position = v2;

			if (locky) {
				Vector3 vv2 = layerObj2.transform.position;
				vv2.y = Camera.main.transform.position.y;
				layerObj2.transform.position = vv2;
			}


			if(currentFirstObj_layer2!=null&&checkDistanceDestroy(currentFirstObj_layer2)==true) {
				BG2_count++;
				currentNumberObj_layer2++;
				newBackground(BG2_count,2,BG2Sprite);
			}

			p1=layerObj3.transform.position;
			layerObj3.transform.position = Camera.main.transform.position*ParallaxMul3;
			Vector3 v3 = layerObj3.transform.position;
			layerObj3.transform.position = v3;
			Vector3 v1e = layerObj3.transform.position;

			v1e.x += shiftx;
			// Layer 3 always starts from Y 0. With locky set, it is then clamped to within 2 units
			// of the camera's Y; for example, camera Y 5 gives 3.
			v1e.y = 0;
			v1e.z = p1.z;
			layerObj3.transform.position = v1e;

			if (locky) {
				Vector3 vv3 = layerObj3.transform.position;
				if (vv3.y > Camera.main.transform.position.y + 2) {
					vv3.y = Camera.main.transform.position.y + 2;
				}
				if (vv3.y < Camera.main.transform.position.y - 2) {
					vv3.y = Camera.main.transform.position.y - 2;
				}
				layerObj3.transform.position = vv3;
			}

			Debug.Log ("*******" + layerObj3.transform.position.y);


			if(currentFirstObj_layer3!=null&&checkDistanceDestroy(currentFirstObj_layer3)==true) {
				BG3_count++;
				currentNumberObj_layer3++;
				newBackground(BG3_count,3,BG3Sprite);
			}

			p1=layerObj4.transform.position;
			layerObj4.transform.position = Camera.main.transform.position*ParallaxMul4;
			v3 = layerObj4.transform.position;
			layerObj4.transform.position = v3;

			v1e = layerObj4.transform.position;

			v1e.x += shiftx;
			v1e.z = p1.z;
			layerObj4.transform.position = v1e;

			if (locky) {
				Vector3 vv4 = layerObj4.transform.position;
				vv4.y = Camera.main.transform.position.y;
				layerObj4.transform.position = vv4;
			}

			// This runs after the locky step, so layer 4 follows the camera's Y when either flag
			// is set.
			if(lockylayer4) {
				Vector3 vv4 = layerObj4.transform.position;
				vv4.y = Camera.main.transform.position.y;
				layerObj4.transform.position = vv4;
			}
			// Recycling runs only after layer 4's final position is set, the same order as for the
			// other layers.
			if(currentFirstObj_layer4!=null&&checkDistanceDestroy(currentFirstObj_layer4)==true) {
				BG4_count++;
				currentNumberObj_layer4++;
				newBackground(BG4_count,4,BG4Sprite);
			}


		}
	}
}
