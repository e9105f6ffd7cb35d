/*
 * Holds static helpers that read a JSON file from the Resources folder under Application.dataPath
 * with StreamReader and parse the whole text into one object with JsonUtility. The MonoBehaviour
 * methods are empty. Each loading helper returns null when the file is missing or empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class LoadJson : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 测试用
    /// </summary>
    /// <returns></returns>
    public static GameStatus LoadJsonFromFile()
    {
        // Reads the fixed file Test.json and parses its entire contents as a single GameStatus.
        if (!File.Exists(Application.dataPath + "/Resources/" + "Test.json"))
        {
            return null;
        }

        using StreamReader file = new StreamReader(Application.dataPath + "/Resources/" + "Test.json");
        if (file == null)
        {
            return null;
        }
        string context = file.ReadToEnd();
        // An empty file returns null instead of being passed to JsonUtility.
        if (context.Length > 0)
        {
            return JsonUtility.FromJson<GameStatus>(context);
        }
        return null;
    }


    /// <summary>
    /// 从file中读取信息,并返回GameObjData；
    /// </summary>
    /// <param name="dataName">读取文件的名字；</param>
    /// <returns></returns>
    public static GameObjData LoadJsonFile(string dataName)
    {
        // The whole file must hold a single JSON object. One object per line is what
        // JsonLoader.JsonLoaderOfGameObjData handles instead.
        if (!File.Exists(Application.dataPath + "/Resources/" + dataName + ".json"))
        {
            return null;
        }

        using StreamReader file = new StreamReader(Application.dataPath + "/Resources/" + dataName + ".json");
        if (file == null)
        {
            return null;
        }
        string context = file.ReadToEnd();
        if (context.Length > 0)
        {
            return JsonUtility.FromJson<GameObjData>(context);
        }
        return null;
    }

    /// <summary>
    /// 从file中读字符信息；
    /// </summary>
    /// <param name="dataName">读取文件的名字；</param>
    /// <returns></returns>
    public static List<GameObjData> LoadJsonByArr(string dataName)
    {
        if (!File.Exists(Application.dataPath + "/Resources/" + dataName + ".json"))
        {
            return null;
        }

        using StreamReader file = new StreamReader(Application.dataPath + "/Resources/" + dataName + ".json");
        if (file == null)
        {
            return null;
        }
        file.ReadToEnd();
        return null;
    }

    public static void TestJson(string dataName)
    {
        using StreamReader file = new StreamReader(Application.dataPath + "/Resources/" + dataName + ".json");
        int d = file.Read();
        string str0 = file.ReadLine();
        string str1 = file.ReadLine();
        string str2 = file.ReadLine();
        print(d);
        print(str0);
        print(str1);
        print(file.Read());


        GameObjData c = JsonUtility.FromJson<GameObjData>("{" + str0);
        print(c);
        GameObjData s = JsonUtility.FromJson<GameObjData>(str1);
        print(s);
        GameObjData l = JsonUtility.FromJson<GameObjData>(str2);
        print(l);


    }


}
