/*
 * Scrolls this object left at objSpeed every frame and spawns obstacles cloned from ten inspector
 * slots, parenting each under aGroup. Each obstacle is placed objDiff to the right of the previous
 * one. Start fills the array and spawns three. After that, one more is spawned on any frame where
 * spawnNext has been set, and the flag is then cleared.
 */
using UnityEngine;
using System.Collections.Generic;


public class Fly4Obstacle : MonoBehaviour {
    public GameObject aGroup;
    public GameObject obj1 , obj2 , obj3 , obj4 , obj5 , obj6 , obj7 , obj8 , obj9 , obj10;
    private Rigidbody2D rigid;
    public GameObject coin;
    public List<GameObject> objList;
    public float objSpeed = 3f;
    public float coinRespawnPercent = 10f;

    private  GameObject[] objs;

    public float objPosX;
    public Vector3 objPos;
    public float objDiff;
    public bool spawnNext;

    // Use this for initialization
    void Start () {
        this.rigid = this.GetComponent<Rigidbody2D>();
        this.objs = new GameObject[10];
        this.objs[0] = this.obj1;
        this.objs[1] = this.obj2;
        this.objs[2] = this.obj3;
        this.objs[3] = this.obj4;
        this.objs[4] = this.obj5;
        this.objs[5] = this.obj6;
        this.objs[6] = this.obj7;
        this.objs[7] = this.obj8;
        this.objs[8] = this.obj9;
        this.objs[9] = this.obj10;

        this.objPos = this.transform.position;
        this.objPosX = this.objPos.x;
        // The spawn chain starts from this object's own position, so the first obstacle lands
        // objDiff to its right.
        this.SpawnObs(3);

    }

    // Update is called once per frame
    void Update () {
        this.MoveGroup();
        if (this.spawnNext) {
            this.SpawnObs(1);
            this.spawnNext = false;
        }
    }

    void MoveGroup () {
        Vector3 CurPos = this.transform.position;
        CurPos.x -= Time.deltaTime * this.objSpeed;
        this.transform.position = CurPos;
    }

    void SpawnObs (int count) {
        for (int i = 0; i < count; i++) {
            this.objPosX += this.objDiff;
            this.objPos = new Vector3(this.objPosX, this.objPos.y, this.objPos.z);
            // Random.Range with int arguments excludes the upper bound, so the index runs 0
            // through 9 and covers all ten slots.
            GameObject newObs =  Instantiate(this.objs[Random.Range(0, 10)], this.objPos, Quaternion.identity);
            newObs.transform.name = "obj";
            newObs.transform.SetParent(this.aGroup.transform);
            this.objList.Add(newObs);
            // The next spawn position is read back from the newest list entry, so spacing stays
            // objDiff. For example, a start x of 0 and objDiff of 4 give 4, 8 and 12.
            this.objPos = this.objList[this.objList.Count - 1].transform.position;
            this.objPosX = this.objPos.x;
        }
    }
}
