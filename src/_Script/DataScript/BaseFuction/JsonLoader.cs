/*
 * Reads text data files as lists of lines, and for one loader parses each line as a JSON
 * GameObjData. The two file-based readers open paths on disk and return null when the file is
 * absent. JsonLoadByString reads a Resources text asset instead and returns null when that can't
 * be loaded. GameStatus and refencenes are plain serializable shapes whose public field names are
 * the JSON keys that JsonUtility matches.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

[System.Serializable]
public class GameStatus
{
    public string gameName;
    public string version;
    public bool isStereo;
    public bool isUseHardWare;
    public refencenes[] statusList;
}

[System.Serializable]
public class refencenes
{
    public string name;
    public int id;
}
public class JsonLoader
{
    /// <summary>
    /// Expects one complete JSON object per line of the file, and returns one GameObjData per line
    /// in file order.
    /// </summary>
    public static List<GameObjData> JsonLoaderOfGameObjData(string dataName)
    {
        // Reads from the DATA folder directly under Application.dataPath, not through Resources.
        string filePath = Application.dataPath + "/DATA/" + dataName + ".json";
        List<string> c;
        List<GameObjData> re = new List<GameObjData>();
        if (!File.Exists(filePath))
        {
            Debug.Log("can't find " + dataName + "!");
            return null;
        }
        using StreamReader r = new StreamReader(filePath);
        if (r == null)
        {
            Debug.Log("data file " + dataName + " is Null!");
            return null;
        }
        c = JsonReadLines(r);
        for (int i = 0; i < c.Count; i++)
        {
            // A line that is not a whole JSON object cannot be parsed on its own, so objects
            // spread over several lines are not supported.
            re.Add(JsonUtility.FromJson<GameObjData>(c[i]));
        }
        return re;


    }

    private static List<string> JsonReadLines(StreamReader dataReader)
    {
        List<string> c = new List<string>();
        while (dataReader.EndOfStream == false)
        {
            c.Add(dataReader.ReadLine());
        }
        return c;
    }
    /// <summary>
    /// 从file中读字符信息；
    /// </summary>
    /// <param name="dataName">读取文件的名字；</param>
    /// <returns></returns>
    public static List<string> JsonLoadOnString(string dataName)
    {
        // The path is SystemTextData.DataAddress plus the name plus ".json". Lines are returned
        // raw, without parsing.
        string filePath = SystemTextData.DataAddress + dataName + ".json";
        List<string> dataStr = new List<string>();
        if (!File.Exists(filePath))
        {
            Debug.Log("can't find " + filePath + "!");
            return null;
        }
        using StreamReader dataReader = new StreamReader(filePath);
        if (dataReader == null)
        {
            Debug.Log("data file " + dataName + " is Null!");
            return null;
        }
        while (dataReader.EndOfStream == false)
        {
            dataStr.Add(dataReader.ReadLine());
        }
        return dataStr;
    }

    /// <summary>
    /// 从file中读字符信息,按行存储；
    /// </summary>
    /// <param name="dataName">读取文件的名字；</param>
    /// <returns></returns>
    public static List<string> JsonLoadByString(string dataName)
    {
        // Resources paths take no file extension. Loading an asset gives its text through
        // ToString, as TextAsset returns its contents.
        if(Resources.Load(SystemTextData.DataAddress + dataName)!=null)
        { List<string> dataStr = new List<string>();
            string[] lines;
        string txt = Resources.Load(SystemTextData.DataAddress + dataName).ToString();
        // Splits only on "\r\n". For example, "a\r\nb" gives ["a", "b"], while a file with bare
        // "\n" endings stays one entry. A literal '*' in the data also splits a line, and a
        // trailing line break leaves an empty last entry.
        txt = txt.Replace("\r\n", "*");
        lines = txt.Split('*');
        for (int i = 0; i < lines.Length; i++)
        {
            dataStr.Add(lines[i]);
        }
        return dataStr;
        }
        else
        {
            Debug.Log("can't find " + dataName);
            return null;
        }
        
      
    }
}
