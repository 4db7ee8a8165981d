// Stand-in for the Ferr2D terrain package, a terrain renderer: it is not rebuilt. A path and its
// terrain only count the rebuilds asked of them; no mesh or collider is made.
using UnityEngine;

public class Ferr2D_Path : MonoBehaviour
{
	public int recentered;
	public void ReCenter() { recentered++; }
}

public class Ferr2DT_PathTerrain : MonoBehaviour
{
	public int collidersRebuilt;
	public void RecreateCollider() { collidersRebuilt++; }
}
