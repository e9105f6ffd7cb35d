/*
 * Static lookup table for level object properties: objData(objID) overwrites one shared set of
 * static fields, and callers such as INSOBJ.InsObjs read them straight after the call, so the
 * values describe only the most recent ID. Awake resets the fields to the ID 1 values. IDs 1, 2, 3
 * and 5 map to Types 1, 2, 3 and 5; IDs 4 and 6 to 13 are all Type 4 with different start angles
 * and move flags.
 */
using UnityEngine;
using System;
//数据结构测试
[Serializable]
public class ObjData : MonoBehaviour
{
    public Sprite NormalSpr;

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

    //资源路径
    public static string Icon;
    public static string PartsIcon;

    #endregion



    void Awake()
    {
        // Matches the ID 1 entry, so reading the statics before any objData call yields ID 1's
        // values.
        ID = 1;
        Type = 1;
        Rotation = 0;
        FanTanMove = 0;
        HowToMove = 0;
        AutoMove = 0;
        CanMove = 0;
        Icon = "Ggang";
        PartsIcon = "chilun";
    }
    //返回属性
    public static void objData(int objID)
    {
        // Icon and PartsIcon are written only for IDs 1, 4, 6 and 10 to 13; other IDs, including
        // the default, keep whatever the previous call or Awake left.
        switch (objID)
        {
            case 1:
                ID = objID;
                Type = 1;
                Rotation = 0;
                FanTanMove = 0;
                HowToMove = 0;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang";
                PartsIcon = "chilun";
                break;
            case 2:
                ID = objID;
                Type = 2;
                Rotation = 0;

                FanTanMove = 0;
                HowToMove = 0;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 3:
                ID = objID;
                Type = 3;
                Rotation = 0;
                FanTanMove = 0;
                HowToMove = 0;
                AutoMove = 0;

                CanMove = 0;
                break;


            case 4:
                ID = objID;
                Type = 4;
                Rotation = 0;
                // IDs 4 and 6 to 9 set FanTanMove to 1, with start Rotation in degrees of 0, 90,
                // 135, 90 and 45.
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang";
                PartsIcon = "chilun";
                break;
            case 5:
                ID = objID;
                Type = 5;
                Rotation = 0;
                FanTanMove = 0;
                HowToMove = 0;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 6:
                ID = objID;
                Type = 4;
                Rotation = 90;
                FanTanMove = 1;
                HowToMove = 1;
                // ID 6 is the only entry with AutoMove set to 1.
                AutoMove = 1;
                CanMove = 0;
                Icon = "Ggang_6";
                PartsIcon = string.Empty;
                break;
            case 7:
                ID = objID;
                Type = 4;
                Rotation = 135;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 8:
                ID = objID;
                Type = 4;
                Rotation = 90;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 9:
                ID = objID;
                Type = 4;
                Rotation = 45;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            // IDs 10 to 13 keep FanTanMove at 0, share the Ggang_black icon and differ only in
            // Rotation: 0, 90, 45 and 135.
            case 10:
                ID = objID;
                Type = 4;
                Rotation = 0;
                FanTanMove = 0;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang_black";
                PartsIcon = string.Empty;
                break;
            case 11:
                ID = objID;
                Type = 4;
                Rotation = 90;
                FanTanMove = 0;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang_black";
                PartsIcon = string.Empty;
                break;
            case 12:
                ID = objID;
                Type = 4;
                Rotation = 45;
                FanTanMove = 0;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang_black";
                PartsIcon = string.Empty;
                break;
            case 13:
                ID = objID;
                Type = 4;
                Rotation = 135;
                FanTanMove = 0;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                Icon = "Ggang_black";
                PartsIcon = string.Empty;
                break;

            //常规情况处理
            default://-----------防止空值错误
                ID = objID;
                Type = 1;
                Rotation = 0;

                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;

                CanMove = 0;
                break;
        }


    }

}
