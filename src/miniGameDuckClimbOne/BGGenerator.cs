/*
 * Spawns background prefabs in a vertical stack under BGHolder, cycling through the three prefabs
 * in the order 1, 2, 3. Start places the first two and leaves nextBG at 3. Whenever
 * FloorGenerator's static flag is set, FixedUpdate places two more and clears the flag, and each
 * placement raises yPos by YPosGap.
 */
using UnityEngine;
using System.Collections.Generic;

namespace miniGameDuckClimbOne
{
public class BGGenerator : MonoBehaviour {

public GameObject BG1Prefab;
public GameObject BG2Prefab;
public GameObject BG3Prefab;
Dictionary<int, GameObject> BGLibrary;

public float xPos;
public float yPos;
public float zPos = 0.1f;

public float YPosGap = 10;

public GameObject BGHolder;
GameObject[] parentSetter;
int nextBG = 1;

void Start () {

BGLibrary = new Dictionary<int, GameObject>();

BGLibrary.Add(1, BG1Prefab);
BGLibrary.Add(2, BG2Prefab);
BGLibrary.Add(3, BG3Prefab);

// Only the newest instance is kept here; slot 0 is overwritten on each spawn.
parentSetter = new GameObject[1];
parentSetter[0] =  Instantiate(BG1Prefab, new Vector3(xPos, yPos, zPos), Quaternion.identity);
parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);
nextBG++;
yPos = yPos+YPosGap;
parentSetter[0] =  Instantiate(BG2Prefab, new Vector3(xPos, yPos, zPos), Quaternion.identity);
parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);
nextBG++;
yPos = yPos+YPosGap;
}


void FixedUpdate () {

	if (FloorGenerator.shouldSpawnNextBG) {
		spawnNextBG();
		spawnNextBG();
		FloorGenerator.shouldSpawnNextBG = false;
	}
}


void spawnNextBG(){

// Wraps the cycle so that calls after Start give 3, 1, 2, 3 and so on; for example, nextBG 4
// becomes 1 before the lookup.
if (nextBG>3) { nextBG = 1; }

parentSetter[0] =  Instantiate( BGLibrary[ nextBG ], new Vector3(xPos, yPos,zPos), Quaternion.identity);
parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);

nextBG++;
yPos = yPos+YPosGap;
}
}
}
