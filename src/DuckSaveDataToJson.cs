/*
 * Turns up to six saved ducks in PlayerPrefs into one JSON string, and builds a duck GameObject
 * back from such a string. createJson has DuckCreator load its data, then reads each saved slot's
 * fields from PlayerPrefs under keys built from that duck's id and packs them into an AllDuckData.
 * newDuckByJson parses that JSON, instantiates the DuckMaster prefab and passes the entry whose id
 * matches selectId to the prefab's DuckSpriteManagement component.
 */
using UnityEngine;

public class DuckSaveDataToJson : MonoBehaviour {

    void Start () 
    {
    }
    

    void Update () {
	
	}

    [System.Serializable]
    public class sortDucktData
    {
        public string id;
        public string name;
        public int hair;
        public int eye;
        public int texture;
        public int hat;
        public int costume;
        public string bodycolor;
        public string eyecolor;
        public string texturecolor;
    }

    [System.Serializable]
    public class AllDuckData
    {
        public sortDucktData[] duckData;
    }

    public static string createJson()
    {
        DuckCreator.loadData();

        // Saved ducks are packed from the front by nowDuckSaveNum, so unused entries stay null at
        // the end; saves in slots 1 and 4 land at indexes 0 and 1.
        sortDucktData[] m_sortData = new sortDucktData[6];
        int nowDuckSaveNum = 0;

        for (int i=0; i<6; i++)
        {
            if (DuckCreator.hasIndexSave(i) == false)
            {
                continue;
            }

            if (DuckCreator.duckGroupData.Count > 0)
            {
                // The slot index picks the duck id from duckGroupData, and that id is the middle
                // part of every key below, as in "duckData" + id + "_hair".
                string idStr = DuckCreator.duckGroupData[i].ToString();

                m_sortData[nowDuckSaveNum] = new sortDucktData();
                m_sortData[nowDuckSaveNum].id = idStr;
                m_sortData[nowDuckSaveNum].name = PlayerPrefs.GetString("duckData" + idStr + "_name");
                m_sortData[nowDuckSaveNum].hair = PlayerPrefs.GetInt("duckData" + idStr + "_hair");
                m_sortData[nowDuckSaveNum].eye = PlayerPrefs.GetInt("duckData" + idStr + "_eye");
                m_sortData[nowDuckSaveNum].texture = PlayerPrefs.GetInt("duckData" + idStr + "_texture");
                m_sortData[nowDuckSaveNum].hat = PlayerPrefs.GetInt("duckData" + idStr + "_hat");
                m_sortData[nowDuckSaveNum].costume = PlayerPrefs.GetInt("duckData" + idStr + "_costume");
                m_sortData[nowDuckSaveNum].bodycolor = PlayerPrefs.GetString("duckData" + idStr + "_bodycolor");
                m_sortData[nowDuckSaveNum].eyecolor = PlayerPrefs.GetString("duckData" + idStr + "_eyecolor");
                m_sortData[nowDuckSaveNum].texturecolor = PlayerPrefs.GetString("duckData" + idStr + "_texturecolor");
                nowDuckSaveNum += 1;
            }
        }

        AllDuckData m_FullData = new AllDuckData();
        m_FullData.duckData = m_sortData;
                
        Debug.Log (JsonUtility.ToJson(m_FullData));

        // The object is serialized a second time here, after being serialized for the log line
        // above.
        return JsonUtility.ToJson(m_FullData);
    }

    public static GameObject newDuckByJson(string jsondata, string selectId, string FbId)
    {
        // The prefab is created before any id is checked, so if no entry matches selectId it is
        // returned without duck data.
        GameObject newDuck = Instantiate(Resources.Load("duck_animator/_pref/DuckMaster")) as GameObject;
        

        AllDuckData DucksData;
        DucksData = JsonUtility.FromJson<DuckSaveDataToJson.AllDuckData>(jsondata);


        // Every entry whose id matches is applied in order, so with a duplicate id the last match
        // sets the data and the name.
        for (int i = 0; i < DucksData.duckData.Length; i++)
        {
                if (DucksData.duckData[i].id == selectId)
                {
                    sortDucktData duckData = DucksData.duckData[i];
                    newDuck.GetComponent<DuckSpriteManagement>().getDataFromJson(
                        duckData.id,
                        duckData.name,
                        duckData.hair,
                        duckData.eye,
                        duckData.texture,
                        duckData.hat,
                        duckData.costume,
                        duckData.bodycolor,
                        duckData.eyecolor,
                        duckData.texturecolor
                        );
                    // The object name is FbId followed directly by the duck id.
                    newDuck.name = FbId + DucksData.duckData[i].id;
                }
        }
        return newDuck;
    }
}
