/*
 * Fires a projectile when the player object is clicked. This happens only while
 * GameLevelScr.isCanFire is set and the UI_Window is hidden. The click plays the attack animation,
 * spawns the Missile prefab at this transform, counts the shot in MissileNum and locks firing
 * until the projectile re-arms it. Trigger contacts with Missile-tagged objects alternate
 * isFireTouchKis: the first only clears it, and the second sets isKaiBeenHit and re-arms it.
 */
using UnityEngine;

public class PrePlayer : MonoBehaviour
{
    
    
	public static bool isKaiBeenHit = false;
    //依赖
    public GameObject Missile;
    
    public static bool isFireTouchKis;

    private SkeletonAnimation _skeletonAnimation;

    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {

        // Track 0 loops the idle animation. Attacks go on track 1 so they play over it.
        _skeletonAnimation = transform.FindChild("CarPet").GetComponent<SkeletonAnimation>();
		_skeletonAnimation.Reset();
        _skeletonAnimation.state.AddAnimation(0, "idle", true, 0);
        isFireTouchKis = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
	{
		// The path Canvas/topUi/UI_Window is looked up on every click. An active window blocks
		// firing.
		bool isWindow = GameObject.Find ("Canvas").transform.FindChild("topUi").transform.FindChild("UI_Window").gameObject.activeSelf;
		if (GameLevelScr.isCanFire && !isWindow )
        {
            if (_skeletonAnimation != null)
            {
                    _skeletonAnimation.state.AddAnimation(1, "atk", false, 0);
            }

			FireMissile();
            GameLevelScr.MissileNum++;

            GameLevelScr.isCanFire = false;
        }
    }


    //发射某弹
    void FireMissile()
    {
        Instantiate(Missile, transform.position, transform.rotation);
    }

    void OnTriggerEnter2D(Collider2D coler)
    {
        if (coler.tag == "Missile")
        {
            // The first Missile contact only clears the flag; the second counts as a hit and
            // re-arms it.
            if (isFireTouchKis)
            {
                isFireTouchKis = false;
            }
            else
            {
                isKaiBeenHit = true;
                isFireTouchKis = true;
            }
        }
    }

    public void PlayerBeenHit()
    {

    }
}
