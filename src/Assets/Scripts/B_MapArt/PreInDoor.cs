/*
 * Entrance portal that relays missiles: Start collects every OutDoor-tagged object whose
 * GameObjData.DoorMark equals this one's, Update spins the entrance, and on trigger entry a
 * collider tagged Missile is moved to the first collected exit and relaunched along one of eight
 * directions derived from that exit's Rotation. The new velocity is also stored in
 * PreMissile.missileV3bef.
 */
using System.Collections.Generic;
using UnityEngine;

//----------进口脚本，，需绑定限定对象（出口）
public class PreInDoor : MonoBehaviour
{
    public GameObjData GameObjData;//组件总---这次的资源来源
    private int _outDoorMark = 0;
    private int _outDoorCon = 0;
    private Color _color;
    private List<GameObject> _outDoor = new List<GameObject>();//关联出口数组
    void Start()
    {
        _outDoorMark = 1;//----首个出门
        // At least one matching exit must exist when a collider enters, since the trigger handler
        // indexes _outDoor[0].
        _outDoor = DoorTroops();//----获得表明一致的所有出口
        _outDoorCon = _outDoor.Count;
        LoadArt();

    }
    //转动
    void Update()
    {
        // Turns -120 degrees per second, one full turn every 3 seconds; DoorKeeper does not read
        // this rotation.
        transform.Rotate(new Vector3(0, 0, -120) * Time.deltaTime);
    }

    //门口检查
    void OnTriggerEnter2D(Collider2D col)
    {
        //炮弹进门运送
        DoorKeeper(col, _outDoor[0]);
    }
    void DoorKeeper(Collider2D col, GameObject outDoor)
    {
        if (col.tag == "Missile")
        {
            Rigidbody2D rigMissile = col.GetComponent<Rigidbody2D>();
            GameObject missile = col.gameObject;
            // The exit's stored Rotation is divided by 10; e.g. 1350 becomes 135, giving direction
            // (1,-1) and velocity (3,-3).
            float fRotation = outDoor.GetComponent<PerOutDoor>().GameObjData.Rotation / 10;//---把数据弄出来
            Vector2 rotat = RotationToVector2(fRotation);
            // Position, rotation and velocity are all overwritten, so the missile's entry speed
            // and heading are discarded.
            col.transform.position = outDoor.transform.position;
            missile.transform.rotation = Quaternion.AngleAxis(fRotation, Vector3.forward);
            // Diagonal vectors are not normalised, so diagonal exits give speed 3 * √2 ≈ 4.24
            // instead of 3.
            rigMissile.velocity = rotat * 3;
            PreMissile.missileV3bef = rigMissile.velocity;

        }
    }
    //-------得到出口数组
    private List<GameObject> DoorTroops()
    {
        List<GameObject> doorTroops = new List<GameObject>();
        GameObject[] AllOutDoors = GameObject.FindGameObjectsWithTag("OutDoor");

        for (int i = 0; i < AllOutDoors.Length; i++)
        {
            // Each OutDoor-tagged object needs a PerOutDoor with GameObjData set, or this line
            // throws.
            if (AllOutDoors[i].GetComponent<PerOutDoor>().GameObjData.DoorMark == GameObjData.DoorMark)
            {
                //-----加入出口数组
                doorTroops.Add(AllOutDoors[i]);
            }
        }
        return doorTroops;
    }

    //---------工具包
    //-------数组排序
    private List<GameObject> DoorListFirter(List<GameObject> gameObjects)
    {
        // Reads gameObjects[1] straight away, so the list needs at least two entries; it works in
        // place and returns the same list.
        Debug.Log(gameObjects[0].GetComponent<PerOutDoor>().GameObjData.OutDoorNum);
        Debug.Log(gameObjects[1].GetComponent<PerOutDoor>().GameObjData.OutDoorNum);
        for (int i = 1; i < gameObjects.Count; i++)
        {
            if (gameObjects[i].GetComponent<PerOutDoor>().GameObjData.OutDoorNum < gameObjects[i - 1].GetComponent<PerOutDoor>().GameObjData.OutDoorNum)
            {
                int j = i - 1;
                GameObject key = gameObjects[i - 1];
                gameObjects[i - 1] = gameObjects[i];
                for (; key.GetComponent<PerOutDoor>().GameObjData.OutDoorNum < gameObjects[j].GetComponent<PerOutDoor>().GameObjData.OutDoorNum; j--)
                {
                    Debug.Log(key.GetComponent<PerOutDoor>().GameObjData.OutDoorNum);
                    Debug.Log(gameObjects[j].GetComponent<PerOutDoor>().GameObjData.OutDoorNum);
                    gameObjects[j + 1] = gameObjects[j];
                }
                gameObjects[j + 1] = key;
            }
        }
        return gameObjects;
    }
    //----------数值化矢量
    private Vector2 RotationToVector2(float Rotation)
    {
        Vector2 v = Vector2.left;
        // Folds input into [-360, 360]; exactly 360 stays 360, matches no branch and returns the
        // default left vector, the same as 0.
        while (Rotation > 360)
        {
            Rotation = Rotation - 360;
        }
        while (Rotation < -360)
        {
            Rotation = Rotation + 360;
        }

        // Eight 45-degree sectors centred on multiples of 45: e.g. 30 gives (-1,-1), 90 gives
        // (0,-1), 180 gives (1,0), 270 gives (0,1); a negative angle maps like itself plus 360, so
        // -90 gives (0,1).
        if (Rotation >= 22.5f && Rotation < 67.5f || Rotation >= -337.5 && Rotation < -292.5f)
        {
            v = new Vector2(-1, -1);
        }
        else if (Rotation >= 67.5f && Rotation < 112.5f || Rotation >= -292.5 && Rotation < -247.5f)
        {
            v = new Vector2(0, -1);
        }
        else if (Rotation >= 112.5f && Rotation < 157.5f || Rotation >= -247.5 && Rotation < -202.5f)
        {
            v = new Vector2(1, -1);
        }
        else if (Rotation >= 157.5f && Rotation < 202.5f || Rotation >= -202.5 && Rotation < -157.5f)
        {
            v = new Vector2(1, 0);
        }
        else if (Rotation >= 202.5f && Rotation < 247.5f || Rotation >= -157.5 && Rotation < -112.5f)
        {
            v = new Vector2(1, 1);
        }
        else if (Rotation >= 247.5f && Rotation < 292.5f || Rotation >= -112.5 && Rotation < -67.5f)
        {
            v = new Vector2(0, 1);
        }
        else if (Rotation >= 292.5f && Rotation < 337.5f || Rotation >= -67.5 && Rotation < -22.5f)
        {
            v = new Vector2(-1, 1);
        }
        else if ((Rotation < 22.5f && Rotation >= 0) || Rotation > 337.5f && Rotation < 360 || Rotation < -337.5f && Rotation >= -360 || Rotation > -22.5f && Rotation < 0)
        {
            v = new Vector2(-1, 0);
        }
        else
        {
            Debug.Log("Rotation Error");
        }

        return v;
    }


    //---------资源调配
    private void LoadArt()
    {
        _color = GetComponent<SpriteRenderer>().color;
        // Same tint table as PerOutDoor: 1 red, 2 green, 3 yellow, otherwise unchanged; entrances
        // and exits are paired by DoorMark, not by colour.
        switch (GameObjData.Color)
        {
            case 1:
                GetComponent<SpriteRenderer>().color = Color.red;
                break;
            case 2:
                GetComponent<SpriteRenderer>().color = Color.green;
                break;
            case 3:
                GetComponent<SpriteRenderer>().color = Color.yellow;
                break;
        }
    }
}
