/*
 * Drives a turnable piece: Start loads Spine data if a SkeletonAnimation is attached, otherwise
 * plain sprites, and a click checks GameObjData's FanTanMove and CanMove before HowMove rotates
 * the parent object.
 */
using UnityEngine;

public class PreFanTan : MonoBehaviour
{
    public GameObjData GameObjData;//组件总---这次的资源来源
    private SkeletonAnimation _fantanScript;

    void Start()
    {
        _fantanScript = GetComponent<SkeletonAnimation>();
        if (_fantanScript == null)
        {
            LoadArt(GameObjData.Icon, GameObjData.PartsIcon);
        }
        else LoadSpine(GameObjData.Icon, GameObjData.PartsIcon);
    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (GameObjData.FanTanMove != 0)
        {
            AudioMaid.PlayAudioEX("touch", 0);
            // CanMove 0 turns only while GameLevelScr.isCanFire is true; 1 turns every time; other
            // values only log.
            switch (GameObjData.CanMove)
            {
                case 0:
                    if (GameLevelScr.isCanFire)
                        HowMove();
                    break;
                case 1://---------允许
                    HowMove();
                    break;
                default:
                    Debug.Log("FanTanCanMove is ERROR");
                    break;
            }

        }
        else AudioMaid.PlayAudioEX("cannttouch", 0);
    }
    public void HowMove()
    {
        // Rotates transform.parent rather than this object, so everything under that parent turns
        // together; HowToMove 1 adds 45 degrees around z, 2 adds 90.
        switch (GameObjData.HowToMove)
        {
            case 1://-----换45
                transform.parent.transform.Rotate(new Vector3(0, 0, 45f));//---启动动作
                break;
            case 2://----换90
                transform.parent.transform.Rotate(new Vector3(0, 0, 90));
                break;
            default:
                Debug.Log("FanTanHowToMove is ERROR");
                Debug.Log(GameObjData.HowToMove);
                break;
        }
    }
    private void LoadSpine(string icon, string partsIcon)
    {
        // Loads from SpineAddress + icon + /josn/skeleton_SkeletonData; Reset reinitialises the
        // animation so the newly assigned asset takes effect.
        _fantanScript.skeletonDataAsset = Resources.Load(SystemTextData.SpineAddress + icon + "/josn/skeleton_SkeletonData") as SkeletonDataAsset;
        _fantanScript.Reset();

    }


    ////////----------炮台资源
    public void LoadArt(string Icon, string PartsIcon)
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load(SystemTextData.FanTanAtrAddress + Icon, typeof(Sprite)) as Sprite;//图片资源
        // Needs a child named Type with a SpriteRenderer; Resources.Load returns null for a
        // missing path, leaving that renderer without a sprite.
        transform.FindChild("Type").GetComponent<SpriteRenderer>().sprite = Resources.Load(SystemTextData.FanTanAtrAddress + PartsIcon, typeof(Sprite)) as Sprite;//图片资源
    }


}
