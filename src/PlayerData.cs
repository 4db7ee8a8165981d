/*
 * ToJson builds a snapshot of six ducks' seven stats each from PlayerPrefs and serializes it with
 * JsonUtility. Start logs that snapshot. Missing keys leave a stat at 0.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    [System.Serializable]
    public class duckstatus
    {
        public int duckindex = -1;
        /// <summary>
        /// Indexed by stat type i, which AccessData.typeToString turns into the key suffix.
        /// </summary>
        public float[] status = new float[7];
        public duckstatus()
        {
            status = new float[7];
            duckindex = -1;
        }
    }

    [System.Serializable]
    public class allduckstatus
    {
        /// <summary>
        /// The constructor fills all six slots, so ToJson can write into them without null checks.
        /// </summary>
        public duckstatus[] ducklists = new duckstatus[6];
        public allduckstatus()
        {
            ducklists[0] = new duckstatus();
            ducklists[1] = new duckstatus();
            ducklists[2] = new duckstatus();
            ducklists[3] = new duckstatus();
            ducklists[4] = new duckstatus();
            ducklists[5] = new duckstatus();
        }
    }

    public static string ToJson()
    {
        allduckstatus allducks = new allduckstatus();

        Debug.Log(allducks.ducklists[0]);

        for (int j = 0; j < 6; j++)
        {
            for (int i = 0; i < 7; i++)
            {
                Debug.Log("--------------------------------------------duck " + j);
                // The key is the 1-based duck number, a dot, then the stat name, e.g. duck j=0,
                // stat 2 gives "1." + typeToString(2).
                if (PlayerPrefs.HasKey((j + 1) + "." + AccessData.typeToString(i)))
                {
                    // duckindex stays -1 unless at least one stat key exists for that duck.
                    allducks.ducklists[j].duckindex = j + 1;
                    allducks.ducklists[j].status[i] = PlayerPrefs.GetFloat((j + 1) + "." + AccessData.typeToString(i));
                }
            }
        }

        // Both nested classes are [Serializable], so JsonUtility writes the arrays in full.
        return JsonUtility.ToJson(allducks);
    }

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(ToJson());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
