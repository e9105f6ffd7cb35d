/*
 * Wraps a child named FanTan: Start caches the child's FanTanMove and CanMove, and a click
 * forwards to the child's HowMove, which rotates this parent.
 */
using UnityEngine;

public class PreConFanTan : MonoBehaviour
{
    //----得到炮台引用，父物体通过这些得到常规信息
    public int _farFanTanMove;
    public int _farCanMove;

    void Start()
    {
        // Cached once, so later changes to the child's GameObjData are not seen here; the child
        // must exist at Start.
        _farFanTanMove = transform.FindChild("FanTan").gameObject.GetComponent<PreFanTan>().GameObjData.FanTanMove;
        _farCanMove = transform.FindChild("FanTan").gameObject.GetComponent<PreFanTan>().GameObjData.CanMove;
    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        if (_farFanTanMove != 0)
        {
            AudioMaid.PlayAudioEX("touch", 0);
            switch (_farCanMove)
            {

                // CanMove 0 allows turning only while GameLevelScr.isCanFire is true; 1 always
                // allows it.
                case 0:
                    if (GameLevelScr.isCanFire)
                        transform.FindChild("FanTan").gameObject.GetComponent<PreFanTan>().HowMove();
                    break;
                case 1://---------允许
                    transform.FindChild("FanTan").gameObject.GetComponent<PreFanTan>().HowMove();
                    break;
                default:
                    Debug.Log("FanTanCanMove is ERROR");
                    break;
            }

        }
        else AudioMaid.PlayAudioEX("cannttouch", 0);

    }
}
