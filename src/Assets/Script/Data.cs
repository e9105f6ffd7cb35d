/*
 * Loads the game's fixed tables from JSON text assets under Resources into static dictionaries,
 * each keyed by the record's code. It also fills the leaderboard and player-profile dictionaries
 * from JSON strings passed in at run time. LoadJsonData must run before anything reads
 * GameObjDatas, LevelDatas, Achievement, CarData or LanguageTextData, because those fields stay
 * null until then. SystemTextData supplies the resource folder and file names, plus the grid size
 * that LevelData.ObjdataToArr uses to turn a level's Objdata string into a 2D cell array. The
 * record classes are plain field holders, filled one field at a time from the parsed nodes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holds every loaded table as static state shared by the whole game; the instance constructor is
/// empty and there are no instance fields, so creating a Data object sets up nothing.
/// </summary>
[Serializable]
[SerializeField]
public class Data
{
    /// <summary>
    /// Object definitions keyed by code rather than ID, rebuilt by each LoadGameObjData call.
    /// </summary>
    public static Dictionary<int, GameObjData> GameObjDatas;
    /// <summary>
    /// Level definitions keyed by code; each Objdata string stays raw until LevelData.ObjdataToArr
    /// turns it into a grid.
    /// </summary>
    public static Dictionary<int, LevelData> LevelDatas;
    /// <summary>
    /// Achievement definitions keyed by code, each carrying two flags read from PlayerPrefs at load
    /// time.
    /// </summary>
    public static Dictionary<int, AchievementData> Achievement;
    public static Dictionary<int, CarData> CarData;
    /// <summary>
    /// Text for one language, keyed by the same names used in the JSON, and replaced whole by each
    /// LoadLanguageTextData call.
    /// </summary>
    public static Dictionary<string, string> LanguageTextData;
    /// <summary>
    /// Leaderboard entries keyed by 1-based rank, rebuilt by each DynamicLoadRaingListData call.
    /// </summary>
    public static Dictionary<int, RaingListData> RaingListData;
    /// <summary>
    /// The current player's own "rank" and "score", held as strings, taken from the same response
    /// as RaingListData.
    /// </summary>
    public static Dictionary<string, string> PlayerRaing;
    /// <summary>
    /// Profile fields "openid", "nickname", "unionid" and "headimgurl", filled by
    /// DynamicLoadPlayerMsgData.
    /// </summary>
    public static Dictionary<string, string> PlayerMsg;
    public Data()
    {

    }

    /// <summary>
    /// Loads the four tables in a fixed order, then the "CHS" language section. If a loader throws,
    /// for example on a missing asset, every table after it stays unloaded. PlayerMsg is created
    /// only while it is still null, so a profile loaded before a reload is kept.
    /// </summary>
    public static void LoadJsonData()
    {
        LoadGameObjData();
        LoadLevelData();
        LoadAchievementData();
        LoadCarData();
        LoadLanguageTextData("CHS");
        if (PlayerMsg == null) PlayerMsg = new Dictionary<string, string>();
    }
    /// <summary>
    /// 加载GameObjData数据
    /// </summary>
    static void LoadGameObjData()
    {
        GameObjDatas = new Dictionary<int, GameObjData>();
        // Resources.Load takes a path without an extension, here "DATA/GameObjData". If the asset
        // is missing, the as-cast gives null and reading text throws NullReferenceException.
        JSONNode infoNote = JSONNode.Parse((Resources.Load(SystemTextData.DataAddress + SystemTextData.GameObjDataName) as TextAsset).text);
        // The records are taken from the root's first child, whatever key that child has in the
        // file.
        JSONNode GameObjList = infoNote[0];
        for (int i = 0; i < GameObjList.Count; i++)
        {
            GameObjData obj = new GameObjData();
            // Each numeric field goes through int.Parse, which throws FormatException on text that
            // is not a whole number and stops the load partway.
            obj.ID = int.Parse(GameObjList[i]["ID"]);
            obj.code = int.Parse(GameObjList[i]["code"]);
            obj.Type = int.Parse(GameObjList[i]["Type"]);
            obj.Rotation = int.Parse(GameObjList[i]["Rotation"]);
            obj.FanTanMove = int.Parse(GameObjList[i]["FanTanMove"]);
            obj.HowToMove = int.Parse(GameObjList[i]["HowToMove"]);
            obj.AutoMove = int.Parse(GameObjList[i]["AutoMove"]);
            obj.CanMove = int.Parse(GameObjList[i]["CanMove"]);
            obj.Icon = GameObjList[i]["Icon"];
            obj.PartsIcon = GameObjList[i]["PartsIcon"];
            obj.DoorMark = GameObjList[i]["DoorMark"];
            obj.OutDoorNum = int.Parse(GameObjList[i]["OutDoorNum"]);
            obj.Color = int.Parse(GameObjList[i]["Color"]);
            obj.StarNum = int.Parse(GameObjList[i]["StarNum"]);
            // The key is code, not ID, so two records with the same code make Add throw
            // ArgumentException and leave the table partly filled.
            GameObjDatas.Add(obj.code, obj);
        }
    }
    /// <summary>
    /// 加载LevelData数据
    /// </summary>
    static void LoadLevelData()
    {
        LevelDatas = new Dictionary<int, LevelData>();
        JSONNode infoNote = JSONNode.Parse((Resources.Load(SystemTextData.DataAddress + SystemTextData.LevelDataName) as TextAsset).text);
        // As with the object table, the level list is the root's first child.
        JSONNode LevelList = infoNote[0];
        for (int i = 0; i < LevelList.Count; i++)
        {
            LevelData obj = new LevelData();
            obj.ID = int.Parse(LevelList[i]["ID"]);
            obj.code = int.Parse(LevelList[i]["code"]);
            // Objdata is stored as text; ObjdataToArr parses it into 17 by 10 cells when a level
            // needs its grid.
            obj.Objdata = LevelList[i]["Objdata"];
            obj.MissileCount = int.Parse(LevelList[i]["MissileCount"]);
            obj.LowerGold = int.Parse(LevelList[i]["LowerGold"]);
            obj.Point3Star = int.Parse(LevelList[i]["Point3Star"]);
            obj.RebondCount = int.Parse(LevelList[i]["RebondCount"]);
            obj.BGImg = LevelList[i]["BGImg"];
            obj.BGM = LevelList[i]["BGM"];
            
            // A duplicate code makes Add throw ArgumentException here as well.
            LevelDatas.Add(obj.code, obj);
        }
    }
    /// <summary>
    /// 加载AchievementData数据
    /// </summary>
    static void LoadAchievementData()
    {
        Achievement = new Dictionary<int, AchievementData>();
        JSONNode infoNote = JSONNode.Parse((Resources.Load(SystemTextData.DataAddress + SystemTextData.AchievementName) as TextAsset).text);
        // The achievement list is also read as the root's first child.
        JSONNode AchievementList = infoNote[0];
        for (int i = 0; i < AchievementList.Count; i++)
        {
            AchievementData obj = new AchievementData();
            obj.ID = int.Parse(AchievementList[i]["ID"]);
            obj.code = int.Parse(AchievementList[i]["code"]);
            obj.Group = AchievementList[i]["Group"];
            obj.GroupOrder = int.Parse(AchievementList[i]["GroupOrder"]);
            obj.Name = AchievementList[i]["Name"];
            obj.Type = int.Parse(AchievementList[i]["Type"]);
            obj.Count = int.Parse(AchievementList[i]["Count"]);
            obj.DocumentTarget = AchievementList[i]["DocumentTarget"];
            obj.Document = AchievementList[i]["Document"];
            obj.Icon = AchievementList[i]["Icon"];
            // The two PlayerPrefs keys use the list position i, not code or ID. Reordering the
            // JSON records therefore attaches saved flags to different achievements. A key that
            // has never been saved reads as 0.
            obj.isIntFristTime = PlayerPrefs.GetInt("isIntFristTime"+i,0);
            obj.isIntCheck = PlayerPrefs.GetInt("isIntCheck"+i,0);
            Achievement.Add(obj.code, obj);
        }
    }
    /// <summary>
    /// 加载CarData数据
    /// </summary>
    static void LoadCarData()
    {
        CarData = new Dictionary<int, CarData>();
        JSONNode infoNote = JSONNode.Parse((Resources.Load(SystemTextData.DataAddress + SystemTextData.CarData) as TextAsset).text);
        // Unlike the other three tables, the car list is looked up by the root key "CarData".
        JSONNode CarList = infoNote["CarData"];
        for (int i=0;i< CarList.Count;i++)
        {
            CarData obj = new CarData();
            obj.ID = int.Parse(CarList[i]["ID"]);
            obj.code = int.Parse(CarList[i]["code"]);
            obj.Name = CarList[i]["Name"];
            obj.Doc = CarList[i]["Doc"];
            obj.Cost = int.Parse(CarList[i]["Cost"]);
            obj.Value1 = int.Parse(CarList[i]["Value1"]);
            obj.ValueName1 = CarList[i]["ValueName1"];
            obj.Value2 = int.Parse(CarList[i]["Value2"]);
            obj.ValueName2 = CarList[i]["ValueName2"];
            obj.Value3 = int.Parse(CarList[i]["Value3"]);
            obj.ValueName3 = CarList[i]["ValueName3"];
            obj.Value4 = int.Parse(CarList[i]["Value4"]);
            obj.ValueName4 = CarList[i]["ValueName4"];
            obj.Value5 = int.Parse(CarList[i]["Value5"]);
            obj.ValueName5 = CarList[i]["ValueName5"];
            obj.BeforeIcon = CarList[i]["BeforeIcon"];
            obj.Icon = CarList[i]["Icon"];
            obj.Missile = CarList[i]["Missile"];
            // Keyed by code; a repeated code makes Add throw.
            CarData.Add(obj.code,obj);
        }
    }
    /// <summary>
    /// 加载多语言
    /// </summary>
    /// <param name="key"></param>
    public static void LoadLanguageTextData(string key)
    {
        // A new dictionary is made on each call, so code still holding the previous instance keeps
        // the old language.
        LanguageTextData=new Dictionary<string, string>();
        LanguageTextData.Clear();
        //通过key动态加载
        JSONNode infoNote = JSONNode.Parse((Resources.Load(SystemTextData.DataAddress + SystemTextData.LanguageTextData) as TextAsset).text);
        // The key picks a language section under "LanguageTextData", such as "CHS" from
        // LoadJsonData. Each entry below is copied under its own name, so a text added to the JSON
        // shows up here only once a matching Add line exists.
        JSONNode obj = infoNote["LanguageTextData"][key];
        LanguageTextData.Add("company", obj["company"]);
        LanguageTextData.Add("outLevelTop", obj["outLevelTop"]);
        LanguageTextData.Add("outLevelDoc", obj["outLevelDoc"]);
        LanguageTextData.Add("powerOutTop", obj["powerOutTop"]);        
        LanguageTextData.Add("powerOutDoc", obj["powerOutDoc"]);
        LanguageTextData.Add("touristTop", obj["touristTop"]);
        LanguageTextData.Add("touristDoc", obj["touristDoc"]);
        LanguageTextData.Add("moreLevelTop", obj["moreLevelTop"]);
        LanguageTextData.Add("moreLevelDoc", obj["moreLevelDoc"]);
        LanguageTextData.Add("clearAllLevelTop", obj["clearAllLevelTop"]);
        LanguageTextData.Add("clearAllLevelDoc", obj["clearAllLevelDoc"]);
        LanguageTextData.Add("Text11", obj["Text11"]);
        LanguageTextData.Add("Text12", obj["Text12"]);
        LanguageTextData.Add("waitLogin",obj["waitLogin"]);
        LanguageTextData.Add("loginSuccess",obj["loginSuccess"]);
        LanguageTextData.Add("loginNetworkError",obj["loginNetworkError"]);
        LanguageTextData.Add("logincancel",obj["logincancel"]);
        LanguageTextData.Add("loginError",obj["loginError"]);
        LanguageTextData.Add("noData",obj["noData"]);
        LanguageTextData.Add("dataLoading", obj["dataLoading"]);
        LanguageTextData.Add("buy",obj["buy"]);
        LanguageTextData.Add("notEnoughMoney",obj["notEnoughMoney"]);
        LanguageTextData.Add("buyTop", obj["buyTop"]);
        LanguageTextData.Add("success", obj["success"]);
        LanguageTextData.Add("escGameTop", obj["escGameTop"]);
        LanguageTextData.Add("escGame", obj["escGame"]);
        //Car
        LanguageTextData.Add("carName1", obj["carName1"]);
        LanguageTextData.Add("carDoc1", obj["carDoc1"]);
        LanguageTextData.Add("ValueName11", obj["ValueName11"]);
        LanguageTextData.Add("ValueName21", obj["ValueName21"]);
        LanguageTextData.Add("ValueName31", obj["ValueName31"]);
        LanguageTextData.Add("ValueName41", obj["ValueName41"]);
        LanguageTextData.Add("ValueName51", obj["ValueName51"]);
        LanguageTextData.Add("carName2", obj["carName2"]);
        LanguageTextData.Add("carDoc2", obj["carDoc2"]);
        LanguageTextData.Add("ValueName12", obj["ValueName12"]);
        LanguageTextData.Add("ValueName22", obj["ValueName22"]);
        LanguageTextData.Add("ValueName32", obj["ValueName32"]);
        LanguageTextData.Add("ValueName42", obj["ValueName42"]);
        LanguageTextData.Add("ValueName62", obj["ValueName62"]);
        LanguageTextData.Add("carName3", obj["carName3"]);
        LanguageTextData.Add("carDoc3", obj["carDoc3"]);
        LanguageTextData.Add("ValueName13", obj["ValueName13"]);
        LanguageTextData.Add("ValueName23", obj["ValueName23"]);
        LanguageTextData.Add("ValueName33", obj["ValueName33"]);
        LanguageTextData.Add("ValueName43", obj["ValueName43"]);
        LanguageTextData.Add("ValueName73", obj["ValueName73"]);
        LanguageTextData.Add("carName4", obj["carName4"]);
        LanguageTextData.Add("carDoc4", obj["carDoc4"]);
        LanguageTextData.Add("ValueName14", obj["ValueName14"]);
        LanguageTextData.Add("ValueName24", obj["ValueName24"]);
        LanguageTextData.Add("ValueName34", obj["ValueName34"]);
        LanguageTextData.Add("ValueName44", obj["ValueName44"]);
        LanguageTextData.Add("ValueName84", obj["ValueName84"]);
        LanguageTextData.Add("carName5", obj["carName5"]);
        LanguageTextData.Add("carDoc5", obj["carDoc5"]);
        LanguageTextData.Add("ValueName15", obj["ValueName15"]);
        LanguageTextData.Add("ValueName25", obj["ValueName25"]);
        LanguageTextData.Add("ValueName35", obj["ValueName35"]);
        LanguageTextData.Add("ValueName45", obj["ValueName45"]);
        LanguageTextData.Add("ValueName95", obj["ValueName95"]);
        LanguageTextData.Add("carName6", obj["carName6"]);
        LanguageTextData.Add("carDoc6", obj["carDoc6"]);
        LanguageTextData.Add("ValueName16", obj["ValueName16"]);
        LanguageTextData.Add("ValueName26", obj["ValueName26"]);
        LanguageTextData.Add("ValueName36", obj["ValueName36"]);
        LanguageTextData.Add("ValueName46", obj["ValueName46"]);
        LanguageTextData.Add("ValueName106", obj["ValueName106"]);
        LanguageTextData.Add("carName7", obj["carName7"]);
        LanguageTextData.Add("carDoc7", obj["carDoc7"]);
        LanguageTextData.Add("ValueName17", obj["ValueName17"]);
        LanguageTextData.Add("ValueName27", obj["ValueName27"]);
        LanguageTextData.Add("ValueName37", obj["ValueName37"]);
        LanguageTextData.Add("ValueName47", obj["ValueName47"]);
        LanguageTextData.Add("ValueName117", obj["ValueName117"]);
        LanguageTextData.Add("carName8", obj["carName8"]);
        LanguageTextData.Add("carDoc8", obj["carDoc8"]);
        LanguageTextData.Add("ValueName18", obj["ValueName18"]);
        LanguageTextData.Add("ValueName28", obj["ValueName28"]);
        LanguageTextData.Add("ValueName38", obj["ValueName38"]);
        LanguageTextData.Add("ValueName48", obj["ValueName48"]);
        LanguageTextData.Add("ValueName128", obj["ValueName128"]);
        LanguageTextData.Add("carName9", obj["carName9"]);
        LanguageTextData.Add("carDoc9", obj["carDoc9"]);
        LanguageTextData.Add("ValueName19", obj["ValueName19"]);
        LanguageTextData.Add("ValueName29", obj["ValueName29"]);
        LanguageTextData.Add("ValueName39", obj["ValueName39"]);
        LanguageTextData.Add("ValueName49", obj["ValueName49"]);
        LanguageTextData.Add("ValueName139", obj["ValueName139"]);
        LanguageTextData.Add("carName10", obj["carName10"]);
        LanguageTextData.Add("carDoc10", obj["carDoc10"]);
        LanguageTextData.Add("ValueName110", obj["ValueName110"]);
        LanguageTextData.Add("ValueName210", obj["ValueName210"]);
        LanguageTextData.Add("ValueName310", obj["ValueName310"]);
        LanguageTextData.Add("ValueName410", obj["ValueName410"]);
        LanguageTextData.Add("ValueName1410", obj["ValueName1410"]);
    }

    /// <summary>
    /// 动态加载与微信服务器交互后,对Data中的数据赋值,其中读取文本包括:RainglistData,PlayerRainger,PlayerMsg
    /// </summary>
    /// <param name="msg"></param>
    public static void DynamicLoadRaingListData(string msg)
    {
        Debug.Log("执行DynamicLoadRaingListData");
        // Each call replaces the whole leaderboard.
        RaingListData = new Dictionary<int, RaingListData>();
        JSONNode infoNote = JSONNode.Parse(msg);
        // The response's "content" node holds both the ordered "rank" list and the player's own
        // "playerRank" entry.
        JSONNode data = infoNote["content"]["rank"];
        for (int i = 0; i < data.Count; i++)
        {
            RaingListData obj = new RaingListData();
            // The list position becomes the rank, so the first entry is rank 1 and keys run from 1
            // to Count with no gaps.
            obj.Ranking = i+1;
            obj.unionId = data[i]["unionId"];
            // The score is parsed as an integer; a non-numeric value throws and leaves
            // RaingListData partly filled.
            obj.Score =int.Parse( data[i]["score"]);
            obj.IconAdress = data[i]["userHeadUrl"];
            obj.Name = data[i]["nickName"];
            RaingListData.Add(obj.Ranking,obj);
        }
        // Starts at 1 because the keys are ranks, not zero-based indexes.
        for (int j=1; j <= RaingListData.Count; j++)
        {
            Debug.Log("KKtest||Rainger = " + RaingListData[j].IconAdress);
        }
        // Replaced on each call, so it always matches the leaderboard just loaded.
        PlayerRaing = new Dictionary<string, string>();
        // The same message is parsed a second time to read the player's own entry.
        JSONNode playInformation = JSONNode.Parse(msg);
        JSONNode jsonPlayer = playInformation["content"]["playerRank"];
        
        Debug.Log("josnPlayer['rank']:"+ (string)jsonPlayer["rank"]);
        Debug.Log("josnPlayer['score']:" + (string)jsonPlayer["score"]);
        
        // Rank and score stay strings exactly as received, unlike the integer scores in
        // RaingListData.
        Data.PlayerRaing.Add("rank", jsonPlayer["rank"]);
        Data.PlayerRaing.Add("score", jsonPlayer["score"]);

        Debug.Log("RaingListData.Count:" + RaingListData.Count);
        for (int x = 0; x < RaingListData.Count; x++)
        {
            // The loop counts from 0, so x + 1 turns it into the rank key.
            Debug.Log("RaingListData["+x+"]:" + RaingListData[x+1].Name);
        }
        Debug.Log("****************************************");
        Debug.Log("dic[rank]:" + PlayerRaing["rank"]);
        Debug.Log("dic[score]:" + PlayerRaing["score"]);
        Debug.Log("dic[score]:" + PlayerRaing["score"]);


    }
    /// <summary>
    /// 加载玩家数据
    /// </summary>
    /// <param name="msg"></param>
    public static void DynamicLoadPlayerMsgData(string msg)
    {
        // Replaces the whole profile; the message must contain a "user_info" object carrying the
        // four fields read below.
        PlayerMsg = new Dictionary<string, string>();
        JSONNode playInformation = JSONNode.Parse(msg);
        JSONNode jsonPlayer = playInformation["user_info"];
        PlayerMsg.Add("openid",jsonPlayer["openid"] );
        PlayerMsg.Add("nickname", jsonPlayer["nickname"]);
        PlayerMsg.Add("unionid", jsonPlayer["unionid"]);
        PlayerMsg.Add("headimgurl", jsonPlayer["headimgurl"]);

        Debug.Log("TestWeiXintouxiang|| headimgurl = " + Data.PlayerMsg["headimgurl"]);
        Debug.Log("TestWeiXintouxiang|| unionid = " + Data.PlayerMsg["unionid"]);
    }
}

//物件数据
[Serializable]
[SerializeField]
public class GameObjData
{
    /// <summary>
    /// Both ID and code are read, but Data.GameObjDatas is keyed by code.
    /// </summary>
    public int ID;
    public int code;
    public int Type;
    public int Rotation;
    public int FanTanMove;
    public int HowToMove;
    public int AutoMove;
    public int CanMove;
    public string Icon;
    public string PartsIcon;
    public string DoorMark;
    public int OutDoorNum;
    public int Color;
    public int StarNum;
    public GameObjData()
    {

    }
}

//人物数据
public class HelpYouData
{
    public int ID;
    public int code;
    public int Level;
    public int EffectType;
    public int Conditions;
    public int[] Position;
    public int EventType;
    public int Tag;
    public string ImageName;
    public HelpYouData()
    {

    }
}

//多语言数据
[Serializable]
public class LanguageTextData
{
    public string Top;
    public string Top2;
}

//关卡数据
[Serializable]
public class LevelData
{
    public int ID;
    public int code;
    /// <summary>
    /// Raw grid text whose numbers fill the level cells row by row.
    /// </summary>
    public string Objdata;
    public int MissileCount;
    public int LowerGold;
    public int Point3Star;
    public int RebondCount;
    public string BGImg;
    public string BGM;

    public LevelData()
    {

    }
    /// <summary>
    /// 把资料Objdata字符串分割出来放到数组
    /// </summary>
    /// <param name="Objdata"></param>
    /// <returns></returns>
    public static int[,] ObjdataToArr(string Objdata)
    {
        // The grid has LevelScrenHeight rows and LevelScreenWidth columns, 17 by 10 with the
        // current settings. Objdata must therefore hold at least 170 comma-separated integers.
        int CWidth = SystemTextData.LevelScreenWidth;
        int CHeight = SystemTextData.LevelScrenHeight;
        int[,] Arr = new int[CHeight, CWidth];
        int T = 0;
        // Braces are removed wherever they appear, so nested brace groups flatten into one
        // comma-separated list.
        Objdata = Objdata.Replace("{", string.Empty);
        Objdata = Objdata.Replace("}", string.Empty);
        string[] w = Objdata.Split(',');
        // Values fill the grid row by row, with T equal to i times the width plus j. With a width
        // of 10, value number 23 lands at row 2, column 3. Fewer values than cells throws
        // IndexOutOfRangeException; extra values are ignored.
        for (int i = 0; i < CHeight; i++)
        {
            for (int j = 0; j < CWidth; j++)
            {
                // int.Parse accepts spaces around a number, such as after a comma, but throws on
                // an empty entry like the one two commas in a row produce.
                Arr[i, j] = int.Parse(w[T]);
                T++;
            }
        }
        return Arr;
    }
}

/// <summary>
/// 微信使用的排行榜数据
/// </summary>
[Serializable]
public class RaingListData
{
    public string  unionId;
    /// <summary>
    /// The 1-based list position from the response, also used as this entry's key in
    /// Data.RaingListData.
    /// </summary>
    public int Ranking;
    public string Name;
    public string IconAdress;
    public int Score;

    public RaingListData()
    {

    }
}

/// <summary>
/// 系统数据
/// </summary>
public class SystemTextData
{

    /// <summary>
    /// Every member is static and most are resource paths. Data joins a file name to DataAddress,
    /// giving for example "DATA/LevelData". The fields are not readonly, so ObjdataToArr reads
    /// whatever grid size is current at each call.
    /// </summary>
    public SystemTextData()
    {

    } 
    /// <summary>
    /// 土壤区块图片地路
    /// </summary>
    public static string FanTanAtrAddress = "img/soil/";
    /// <summary>
    ///  资料文档地路
    /// </summary>
    public static string DataAddress = "DATA/";
    /// <summary>
    ///  游戏物件资料档名
    /// </summary>
    public static string GameObjDataName = "GameObjData";

    /// <summary>
    /// 多语言档名
    /// </summary>
    public static string LanguageTextData = "LanguageTextData";

    /// <summary>
    /// 车资料档名
    /// </summary>
    public static string CarData = "CarData";
    /// <summary>
    /// UI图片地址
    /// </summary>
    public static string UIImageAddress = "UI/ui_2/";
    /// <summary>
    /// 车图片地址
    /// </summary>
    public static string CarImageAddress = "img/car/";

    /// <summary>
    /// 背景围绕物地址
    /// </summary>
    public static string BGSundriesAtrAddress = "img/bg/Study/";
    /// <summary>
    /// 背景地址
    /// </summary>
    public static string BGAtrAddress = "img/bg/";
    /// <summary>
    /// 音乐地址
    /// </summary>
    public static string BGMAddress = "BGM/";
    /// <summary>
    /// UI预设地址
    /// </summary>
    public static string UIPreAddress = "Prefabs/UI/";
    /// <summary>
    /// 帮助图片地址
    /// </summary>
    public static string HelpImageAddress = "img/Help/";

    /// <summary>
    /// 女仆地址
    /// </summary>
    public static string MaidAddress = "Prefabs/Maid/";
    /// <summary>
    /// 成就图片地址
    /// </summary>
    public static string AchAtrAddress = "UI/trophy/";

    /// <summary>
    /// 玩家预设地址
    /// </summary>
    public static string PlayerAddress = "Prefabs/Player/";

    /// <summary>
    /// Spine地址
    /// </summary>
    public static string SpineAddress="Spine/";
    /// <summary>
    /// 关卡数据档名
    /// </summary>
    public static string LevelDataName = "LevelData";
    /// <summary>
    /// 成就数据档名
    /// </summary>
    public static string AchievementName = "AchievementData";
    /// <summary>
    /// 音乐开关切换图片1
    /// </summary>
    public static string musicbtmpic1 = "UI/ui_2/level/main_music_c";
    /// <summary>
    /// 音乐开关切换图片2
    /// </summary>
    public static string  musicbtmpic2 = "UI/ui_2/level/main_music_o";
    /// <summary>
    /// 关卡宽度
    /// </summary>
    public static int LevelScreenWidth = 10;
    /// <summary>
    /// 关卡高度
    /// </summary>
    public static int LevelScrenHeight = 17;
    /// <summary>
    ///  体力恢复时间(分钟)
    /// </summary>
    public static int TimeRecoverPowerOnMinute = 5;
    /// <summary>
    ///  合并体力使用
    /// </summary>
    public static int MaxPower = 20;
    /// <summary>
    /// 关卡消费
    /// </summary>
    public static int LevelPower= 1;
}
