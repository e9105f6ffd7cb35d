/*
 * Holds one block's settings as static fields that ObjData overwrites. Each call replaces all
 * seven fields, so readers see only the latest call's values and must read them before the next
 * call. Because the fields are static, every caller shares the same settings.
 */
using UnityEngine;

public static class FanTanData
{
    public static int ID = 0;//方塊編號
    public static int Type = 0;//方塊形狀類別
    public static float Rotation = 0f;//可旋轉角度
    public static int FanTanMove = 0;//方塊是否可移動
    public static int HowToMove = 0;//移動類型
    public static int AutoMove = 0;//是否自動移動類型(玩家無法操控)
    public static int CanMove = 0;//方塊可移動方向

    public static void ObjData(int ObjID)
    {
        // Every case, including default, assigns the same values apart from ID, which is set to
        // the given ObjID. For example, ObjData(7) leaves ID at 7, Type, FanTanMove and HowToMove
        // at 1, and the rest at 0.
        switch (ObjID)
        {
            case 1:
                ID = ObjID;
                Type = 1;
                Rotation = 0f;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 2:
                ID = ObjID;
                Type = 1;
                Rotation = 0f;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 3:
                ID = ObjID;
                Type = 1;
                Rotation = 0f;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            case 4:
                ID = ObjID;
                Type = 1;
                Rotation = 0f;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
            default:
                ID = ObjID;
                Type = 1;
                Rotation = 0f;
                FanTanMove = 1;
                HowToMove = 1;
                AutoMove = 0;
                CanMove = 0;
                break;
        }
    }
}
