/*
 * Spawns level objects from a numeric ID. Awake copies the inspector prefabs into static fields,
 * and the static InsObjs asks ObjData to fill its shared static properties, copies them into this
 * class's statics, picks a prefab by Type and instantiates it at a grid position. InsObjs
 * therefore needs an INSOBJ Awake to have run first.
 */
using UnityEngine;

public class INSOBJ : MonoBehaviour
{
    public GameObject SoilObj;
    public GameObject BOSSObj;
    public GameObject PlayerObj;
    public GameObject ConFanTanObj;
    public GameObject StarObj;
    public GameObject Trigger;
    public static GameObject PreSoilObj;            //泥土
    public static GameObject PrePlayerObj;               //弹壳
    public static GameObject PreBOSSObj;                    //BOSS门
    public static GameObject PreConFanTanObj;              //可动两用挡板
    public static GameObject PreStarObj;                  //星星
    public static GameObject StaTrigger;              //触发器
    #region -----------道具属性

    public static int ID;//ID
    public static int Type;//类型
    public static float Rotation;//初始方向

    //炮台属性
    public static int FanTanMove;//可旋转
    public static int HowToMove;//旋转方式
    public static int AutoMove;//自旋

    //挡板可否点击属性
    public static int CanMove;//是否可动

    #endregion

    void Awake()
    {
        PreSoilObj = SoilObj;
        PrePlayerObj = PlayerObj;
        PreBOSSObj = BOSSObj;
        PreConFanTanObj = ConFanTanObj;
        PreStarObj = StarObj;
        StaTrigger = Trigger;
    }
    void Start()
    {
    }

    //生成对象
    public static void InsObjs(int ID, int x, int y, float z)
    {
        // objData writes into ObjData's static fields, read right after; the copies here stay
        // until the next InsObjs call.
        ObjData.objData(ID);
        INSOBJ.ID = ObjData.ID;
        Type = ObjData.Type;
        Rotation = ObjData.Rotation;

        FanTanMove = ObjData.FanTanMove;
        HowToMove = ObjData.HowToMove;
        AutoMove = ObjData.AutoMove;

        CanMove = ObjData.CanMove;

        //insobjs class
        GameObject Obj;
        switch (ObjData.Type)
        {
            case 1://Soil
                Obj = PreSoilObj;
                break;
            case 2://Boss
                Obj = PreBOSSObj;
                break;
            case 3://Player
                Obj = PrePlayerObj;
                break;
            case 4://FanTan
                Obj = PreConFanTanObj;
                break;
            case 5://Star
                Obj = PreStarObj;
                break;
            // Any Type outside 1 to 5 falls back to the star prefab.
            default:
                Obj = PreStarObj;
                Debug.Log("INSOBJ InsObjs is Error");
                break;
        }
        // Grid cell to world at 0.6 units per cell, centred by the 0.3 offset, with y counted down
        // from LevelScrenHeight; x = 2 gives 3 * 0.6 - 0.3 = 1.5, and y = LevelScrenHeight gives
        // -0.3.
        GameObject Obj1 = Instantiate(Obj, new Vector3((x + 1) * 0.6f - 0.3f, (SystemTextData.LevelScrenHeight - y) * 0.6f - 0.3f, z), Obj.transform.rotation);
        // ObjData's Rotation is added on top of the prefab's own rotation around z.
        Obj1.transform.Rotate(0, 0, ObjData.Rotation);

    }

    public void tex()
    {
        Debug.Log("texe");
    }
}
