/*
 * Plain data holder: a tag, two integers and a float.
 */
using UnityEngine;

public class extraAtt0 : MonoBehaviour
{
    //เอาไว้เก็บค่าของวัตถุ
    public string objecttag;
    public int objectindex;
    public int objectident;
    public float x;
}
