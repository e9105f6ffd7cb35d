/*
 * Turns a level's object grid into scene objects. GoldKeeper first decides which gold cells of the
 * current level will appear: it stores one 0/1 flag per gold cell in _arrGold and resets the
 * GoldMark cursor. The first InsGameObj overload then consumes one flag per gold cell it visits,
 * so GoldKeeper must run before the grid is built. Each overload looks up the cell's GameObjData,
 * picks a prefab or builds a sprite from its Type, instantiates it at the grid position and
 * applies its rotation. The second overload takes the object code directly and always places gold.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameObj : MonoBehaviour
{
    public GameObject SoilObj;
    public GameObject BOSSObj;
    public GameObject PlayerObj;
    public GameObject ConFanTanObj;
    public GameObject StarObj;
    public GameObject Trigger;

    /// <summary>
    /// Index into _arrGold of the next gold cell to be placed. It advances by one per gold cell,
    /// shown or not.
    /// </summary>
    public static int GoldMark=0;//场景gold出现标记
    public static List<int> _arrGold=new List<int>();
    /// <summary>
    /// Builds the gold flags for the level chosen in ChooseLevelScene.LevelNumGlobal. Type 6 marks
    /// gold.
    /// </summary>
    public static void GoldKeeper()
    {
        _arrGold.Clear();
        GoldMark = 0;
        int[,] arr = LevelData.ObjdataToArr(Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Objdata);
        // Counts over rows 0 to Height − 2 and columns 0 to Width − 2.
        for (int y = 0; y < SystemTextData.LevelScrenHeight-1; y++)
        {
            for (int x = 0; x < SystemTextData.LevelScreenWidth-1; x++)
            {
                if (arr[y, x] != 0)
                {
                    if (Data.GameObjDatas[arr[y, x]].Type == 6)
                    {
                        _arrGold.Add(0);
                        
                    }
                }
            }
        }
        // Evaluates to 500. Random.Range(0, 1000) returns 0 to 999, and only 501 to 999 pass, so
        // each unforced gold cell appears with chance 499 in 1000.
        int goldThreshold =(int)( 0.5f * 1000);
        // Picks LowerGold distinct indices in [0, Count). Those cells always show gold; the rest
        // take the random roll below.
        int[] arrGoldMark = GetRandoms(Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].LowerGold, 0, _arrGold.Count);

        for (int i = 0; i < (_arrGold.Count); i++)
        {
            if (Array.IndexOf(arrGoldMark, i) >= 0)
            {
                _arrGold[i] = 1;
            }
            else
            {
                int count = UnityEngine.Random.Range(0, 1000);
                if (count > goldThreshold)
                {
                    _arrGold[i] = 1;
                }
            }
        }
    }

    // 获取随机数
    public static int[] GetRandoms(int sum, int min, int max)
    {
        // Returns sum distinct integers from [min, max) in the order drawn. It keeps drawing until
        // that many distinct values have been found.
        int[] values = new int[sum];
        int index = 0;
        Hashtable hashtable = new Hashtable();
        System.Random random = new System.Random();
        while (hashtable.Count < sum)
        {
            // System.Random.Next excludes max, so with max equal to the gold count every value is
            // a valid list index.
            int nValue = random.Next(min, max);
            // Each value is stored as both key and value. ContainsValue checks for repeats by
            // scanning the whole table.
            if (!hashtable.ContainsValue(nValue))
            {
                hashtable.Add(nValue, nValue);
                values[index] = nValue;
                index++;
            }
        }
        return values;
    }





    /// <summary>
    /// instantiate the obj;
    /// </summary>
    /// <param name="x">x line</param>
    /// <param name="y">y line</param>
    /// <param name="z">z</param>
    public static void InsGameObj(int x, int y, float z)
    {
        GameObject obj;
        // The grid is decoded again for each cell, from the level chosen in
        // ChooseLevelScene.LevelNumGlobal.
        int[,] arr = LevelData.ObjdataToArr(Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Objdata);
        GameObjData go = Data.GameObjDatas[arr[y, x]];
        if (go==null)
        {
            Debug.Log("GameObjData code not find! code : " );
            return;
        }

        switch (go.Type)
        {
            case 1:
                obj = Resources.Load("Prefabs/Soil", typeof(GameObject)) as GameObject; 
                break;
            case 2:
                obj = Resources.Load("Prefabs/BOSS", typeof(GameObject)) as GameObject;
                break;
            case 3:
                // The player prefab is chosen by the selected car's icon. If no prefab of that
                // name exists, it falls back to the "xiyi" variant.
                obj =Resources.Load(SystemTextData.PlayerAddress + "Player_" + Data.CarData[StarSceneScr.CarCodeGlobal].Icon) as GameObject; 
                  if (obj == null)
                {
                   
                    obj = Resources.Load(SystemTextData.PlayerAddress + "Player_" + "xiyi") as GameObject; 
                }
                break;
            case 4:
                obj = Resources.Load("Prefabs/ConFanTanPine", typeof(GameObject)) as GameObject;
                // The data is set on the loaded prefab itself, so it is already in place when
                // Instantiate makes the scene instance from it.
                obj.transform.FindChild("FanTan").GetComponent<PreFanTan>().GameObjData = go;
                break;
            case 5:
                obj = Resources.Load("Prefabs/star", typeof(GameObject)) as GameObject;
                obj.GetComponent<PreStar>().GameObjData = go;
                break;
            case 6:
                // Reads the flag for this gold cell and moves the cursor on either way. A 0 flag
                // places nothing, and the method returns before Instantiate.
                if (GameObj._arrGold[GameObj.GoldMark] == 1)
                {
                    GameObj.GoldMark++;
                    obj = Resources.Load("Prefabs/Gold", typeof(GameObject)) as GameObject;
                }
                else
                {
                    GameObj.GoldMark++;
                    return;
                }
                break;
            case 7:
                // Type 7 builds a bare sprite object in the scene as a template. It is destroyed
                // after being cloned.
                obj = new GameObject();
                obj.AddComponent<SpriteRenderer>();
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load(SystemTextData.BGSundriesAtrAddress + go.Icon, typeof(Sprite)) as Sprite;
              
                break;
            case 8:
                obj = Resources.Load("Prefabs/InDoor", typeof(GameObject)) as GameObject;
                obj.GetComponent<PreInDoor>().GameObjData = go;
                break;
            case 9:
                obj = Resources.Load("Prefabs/OutDoor1", typeof(GameObject)) as GameObject;
                obj.GetComponent<PerOutDoor>().GameObjData = go;
                break;
            default:
                Debug.Log("Not find obj Type. Type : " + go.Type);
                obj = Resources.Load("Prefabs/Soil", typeof(GameObject)) as GameObject;
                break;
        }
        // Cell (x, y) is placed at its centre on a 0.6-unit grid, with row 0 at the top. For
        // example, x = 0 gives 0.3, and y = Height − 1 gives 0.3.
        GameObject prefabIns = Instantiate(obj, new Vector3((x + 1) * 0.6f - 0.3f, (SystemTextData.LevelScrenHeight - y) * 0.6f - 0.3f, z), obj.transform.rotation);
        if (go.Type == 7)
        {
            Destroy(obj);
        }
        else
        {
            // Every type except 7 is moved 0.1 lower on z than the decor sprites, which keep the
            // given z.
            prefabIns.transform.position -= new Vector3(0, 0, 0.1f);
        }



        // Rotation is stored in tenths of a degree. For example, 900 turns the object 90° about z.
        prefabIns.transform.Rotate(0, 0, go.Rotation / 10f);

    }




    /// <summary>
    /// Places one object by its code at (x, y) using the same grid, depth and rotation rules as the
    /// grid-based overload.
    /// </summary>
    public static void InsGameObj(int code, int x, int y, float z)
    {
        GameObject obj = null;
        GameObjData go = Data.GameObjDatas[code];
        if (go == null)
        {
            Debug.Log("GameObjData code not find! code : ");
            return;
        }

        switch (go.Type)
        {
            case 1:
                obj = Resources.Load("Prefabs/Soil", typeof(GameObject)) as GameObject;
                break;
            case 2:
                obj = Resources.Load("Prefabs/BOSS", typeof(GameObject)) as GameObject;
                break;
            case 3:
                // Unlike the grid overload, this always loads the Player_xy prefab and ignores the
                // selected car.
                obj = Resources.Load("Prefabs/Player_xy", typeof(GameObject)) as GameObject;
                break;
            case 4:
                obj = Resources.Load("Prefabs/ConFanTanPine", typeof(GameObject)) as GameObject;
                obj.transform.FindChild("FanTan").GetComponent<PreFanTan>().GameObjData = go;
                break;
            case 5:
                obj = Resources.Load("Prefabs/star", typeof(GameObject)) as GameObject;
                obj.GetComponent<PreStar>().GameObjData = go;
                break;
            case 6:
                // Gold is always placed here. _arrGold and GoldMark are neither read nor advanced.
                obj = Resources.Load("Prefabs/Gold", typeof(GameObject)) as GameObject;
                break;
            case 7:
                obj = new GameObject();

                obj.AddComponent<SpriteRenderer>();
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load(SystemTextData.BGSundriesAtrAddress + go.Icon, typeof(Sprite)) as Sprite;

                break;
            case 8:
                obj = Resources.Load("Prefabs/InDoor", typeof(GameObject)) as GameObject;
                obj.GetComponent<PreInDoor>().GameObjData = go;
                break;
            case 9:
                obj = Resources.Load("Prefabs/OutDoor1", typeof(GameObject)) as GameObject;
                obj.GetComponent<PerOutDoor>().GameObjData = go;

                break;
            default:
                Debug.Log("Not find obj Type. Type : " + go.Type);
                obj = Resources.Load("Prefabs/Soil", typeof(GameObject)) as GameObject;
                break;
        }
        GameObject prefabIns = Instantiate(obj, new Vector3((x + 1) * 0.6f - 0.3f, (SystemTextData.LevelScrenHeight - y) * 0.6f - 0.3f, z), obj.transform.rotation);

        if (go.Type == 7)
        {
            Destroy(obj);
        }
        else
        {
            prefabIns.transform.position -= new Vector3(0, 0, 0.1f);
        }

        prefabIns.transform.Rotate(0, 0, go.Rotation / 10f);









    }
}
