/*
 * Drives one launched projectile from spawn to its end. Start resets the per-shot gold and rebound
 * counters, orients the body and sets its velocity along GameLevelScr.missileFlyV3. Physics
 * callbacks then score boards, gold and stars. FanTan boards redirect the projectile through a
 * collision-then-trigger handshake that shares the static missileV3bef. Hitting a wall or soil,
 * leaving the play area or reaching the level's rebound limit all end in MissileBoom, which either
 * reports a loss or re-arms firing and restores the level's gold, then spawns the explosion and
 * destroys this object. Touching the BOSS records the win through GameWin before exploding.
 */
using UnityEngine;
using System.Collections;

public class PreMissile : MonoBehaviour
{

	/// <summary>
	/// Set when a FanTan contact is nearly parallel or opposite to the board's reference axis;
	/// while set, the contact keeps the pre-contact velocity instead of the one read on entry.
	/// </summary>
	private bool isTongXiang=false;

	//是否在飞
	private bool isFlying=false;
	//定义火炬身上的刚体
	private Rigidbody2D Rigbody2DMissile;

	//定义火炬的飞行速度
	private float missileSpeed;
	//定义火炬坐标位速度
	public static Vector3 missileV3bef;

	/// <summary>
	/// Starts as the launch direction, is scaled by missileSpeed, and later holds the actual
	/// velocity captured on each board contact.
	/// </summary>
	private Vector3 missileV3;

	//定义动画
	private Animator missileAnim;

	//定义Tra
	private Transform missileTra;

	//UI
	public GameObject UIYouWin;
	//火炬爆炸物
	public GameObject MissileBomb;

	//火炬炸碎物
	public GameObject MissileRota;

	//开炮
	private AudioSource FireAudio;

	//星星
	public GameObject Star;

	//游戏胜利判定
	public static bool isWin;

	/// <summary>
	/// Lets the loss branch of MissileBoom report only once per projectile.
	/// </summary>
	private bool isBoo = true;

	// Use this for initialization
	void Start ()
	{
		// Counters are per shot, so every new projectile clears them before its rebounds are
		// counted against the level limit.
		GameLevelScr.goldCount = 0;
		GameLevelScr.rebondCount = 0;
		Rigbody2DMissile = GetComponent<Rigidbody2D> ();
		missileAnim = GetComponent<Animator> ();

		missileTra = transform;
	
		missileSpeed = 3;

		isTongXiang = false;

		// Copied before MissileFlyPose and MissileFly, because both read missileV3 rather than the
		// static source.
		missileV3 = GameLevelScr.missileFlyV3;

		isFlying = false;

		MissileFlyPose ();
		// Launching here sets isFlying, so the check in Update does not launch a second time.
		MissileFly ();

		isWin = false;

		FireAudio = GetComponent<AudioSource> ();
		FireAudio.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{

	
		// Launches only while firing is locked and this projectile is not yet moving.
		if(!GameLevelScr.isCanFire&&!isFlying)
		{
			print(GameLevelScr.isCanFire);
			print(isFlying);
			MissileFly ();
		}

		MissileOutCam();
		// The animator gets the Manhattan speed; a velocity of (1.8, 2.4) gives 4.2.
		missileAnim.SetFloat ("missileSpeed",Mathf.Abs(Rigbody2DMissile.velocity.x)+Mathf.Abs(Rigbody2DMissile.velocity.y));

	    // Compared with >=, so a limit of 3 explodes the projectile on the frame the third rebound
	    // is counted.
	    if(GameLevelScr.rebondCount >= Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].RebondCount)
		{
			MissileBoom ();
		}

	}

	void OnDestroy ()
	{
		Debug.Log ("爆炸啦！");
	}

	//火炬飞行
	void MissileFly()
	{

		// Speed 3 scales the direction; (0.6, 0.8) becomes (1.8, 2.4). The result is also stored
		// as the reference for the next board contact's angle test.
		Rigbody2DMissile.velocity = missileV3 * missileSpeed;
		missileV3bef = Rigbody2DMissile.velocity;
		
		isFlying = true;
    }

	//火炬飞行的姿态
	void MissileFlyPose()
	{
		// A direction within 90 degrees of straight up gets a negative rotation. (1,0) gives -180
		// and (0,1) gives -90; (0,-1) falls to the else branch and gives +90.
		if(Vector2.Angle(new Vector2(0,1),new Vector2(missileV3.x,missileV3.y))<=90)
		{
			Rigbody2DMissile.rotation = -Vector2.Angle(new Vector2(-1,0),new Vector2(missileV3.x,missileV3.y));
		}
		else
		{
			Rigbody2DMissile.rotation = Vector2.Angle(new Vector2(-1,0),new Vector2(missileV3.x,missileV3.y));
		}
	}
	//引爆火炬
	void MissileBoom()
	{
		// With no missions left this is a loss. Otherwise the level is reset for another shot and
		// firing is unlocked.
		if (GameLevelScr.MissionCount <= 0) {

			// Skipped after a win, so touching the BOSS never reports a loss.
			if (isBoo&&!isWin)
			{
				//游戏失败的UI显示
				GameObject lostUI = UIMaid.Lost(Data.RaingListData);
				Achievement.GetLostCount(ChooseLevelScene.LevelNumGlobal);
				
				StarSDK.SDKlogTask(2,ChooseLevelScene.LevelNumGlobal.ToString (), "missile out");
				StarSDK.SDKfailTask(ChooseLevelScene.LevelNumGlobal.ToString (), "missile out");
		
				StarSDK.lost(ChooseLevelScene.LevelNumGlobal.ToString ());
				isBoo = false;

				// Collected stars still flying toward the player are removed so the loss screen
				// starts without them.
				foreach (GameObject StarOut in GameObject.FindGameObjectsWithTag("StarOut"))
				{
					Destroy(StarOut);
				}

			}
			

				

		} else {

			// Stopping and clearing isFlying keeps Update from relaunching this object before its
			// deferred Destroy.
			GameLevelScr.isMissileCountChance = true;
			GameLevelScr.isCanFire = true;
			Rigbody2DMissile.velocity = new Vector2(0f, 0f);
			isFlying = false;
		

			//释放机会后吃到的星星和金币清空
			if (GameLevelScr.MissileNum>0) {


				GameObject[] Stars = GameObject.FindGameObjectsWithTag("Star");
				int num = Stars.Length;
				// Only counts of one to three are handled; any other count destroys none of the
				// Star objects.
				switch(num){
				case 1:
					Destroy (Stars[0]);
					break;
				case 2:
					Destroy (Stars[0]);
					Destroy (Stars[1]);
					break;
				case 3:
					Destroy (Stars[0]);
					Destroy (Stars[1]);
					Destroy (Stars[2]);
					break;
				}

			
					foreach (GameObject StarOut in GameObject.FindGameObjectsWithTag("StarOut"))
					{
						Destroy(StarOut);
					}

				foreach (GameObject GoldOut in GameObject.FindGameObjectsWithTag("GoldOut"))
				{
					Destroy(GoldOut);
				}

			}

			


			// GameLevelScr.MissileNum is incremented on each firing, so this runs once a shot has
			// been taken and the level was not won. It restores gold and clears the score, stars
			// and rebounds.
			if(!isWin&&GameLevelScr.MissileNum>0){
				ReInsGold();
				GameLevelScr.starNumGlobal = 0;
				GameLevelScr.Score = 0;
				GameLevelScr.rebondCount = 0;
			}
		}
		// Reached on both branches, so every call ends with the explosion and the removal of this
		// projectile.
		Instantiate(MissileBomb,transform.position,transform.rotation);
		Destroy (gameObject);
	}

	void StartMissilePoss()
	{
		// Vector2.Angle is unsigned. For missileFlyV3 = (0,1) the angle is 90 and the parent turns
		// by -90 about z, added to its current rotation.
		float angle = Vector2.Angle(new Vector2(-1,0),GameLevelScr.missileFlyV3);
	
		transform.parent.transform.Rotate(0,0,-angle);
		
	}

	void GameWin(Collider2D coler)
	{
	    // Rating against the level's Point3Star: a score at or above it gives 3 stars, at least
	    // half gives 2, and anything lower gives 1. With 1000, a score of 600 gives 2 and 400
	    // gives 1.
	    int starNum = 0;
		int point3Star = Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Point3Star;
		if(GameLevelScr.Score >= point3Star)
		{
		    starNum = 3;	
		}else if(GameLevelScr.Score <point3Star && GameLevelScr.Score >=point3Star/2 )
		{
		    starNum = 2;
		}else
		{
		    starNum= 1;
		}

		GameLevelScr.starNumGlobal = starNum;
		
		isWin = true;
	
		// The BOSS object is removed one second later.
		Destroy(coler.gameObject,1f);
		


		// Unlocks the next level by raising the saved progress to current level + 1, and never
		// lowers it.
		if(StarSceneScr.gameSaveGlobal < (ChooseLevelScene.LevelNumGlobal+1))
		{
			StarSceneScr.gameSaveGlobal = ChooseLevelScene.LevelNumGlobal+1;
			PlayerPrefs.SetInt ("gameSave", StarSceneScr.gameSaveGlobal);
			
		}
		
		//把分数记录下来
		if(GameLevelScr.Score > StarSceneScr.ScoreArrGlobal[ChooseLevelScene.LevelNumGlobal])
		{
			StarSceneScr.ScoreArrGlobal[ChooseLevelScene.LevelNumGlobal] = GameLevelScr.Score;
			PlayerPrefs.SetInt ("ScoreArr"+ChooseLevelScene.LevelNumGlobal, GameLevelScr.Score);
		}

		//把星星数量记录下来
		if(StarSceneScr.LevelStarGlobal[ChooseLevelScene.LevelNumGlobal-1] < GameLevelScr.starNumGlobal)
		{
			// The star array is indexed from zero by level - 1, while the PlayerPrefs key uses the
			// level number itself.
			StarSceneScr.LevelStarGlobal[ChooseLevelScene.LevelNumGlobal-1] = GameLevelScr.starNumGlobal;
			PlayerPrefs.SetInt("LevelStar"+ChooseLevelScene.LevelNumGlobal,StarSceneScr.LevelStarGlobal[ChooseLevelScene.LevelNumGlobal-1]);
		}
		

		//一击过关的文字
		Achievement.GetOneShotWinCount (GameLevelScr.MissileNum,ChooseLevelScene.LevelNumGlobal);

		//3星完成时
		Achievement.GetStarCount ();

		//通关获得金额
	    StarSceneScr.CanCountGlobal = StarSceneScr.CanCountGlobal+GameLevelScr.Score/100;
        // Integer division turns the score into currency: 350 points add 3.
        PlayerPrefs.SetInt ("CanCount", StarSceneScr.CanCountGlobal);
	}

	void MissileOutCam()
	{
		// The play area is -0.1 < x < 5.7 and -0.1 < y < 10.1. A position on or past any edge,
		// such as x = 5.7, triggers MissileBoom.
		if (!(transform.position.x <= -0.1f || transform.position.x >= 5.7f || transform.position.y <= -0.1f || transform.position.y >= 10.1f)) {
			

		} else {
			//点燃爆炸效果
			MissileBoom();
		}
	}

	void ReInsGold()
	{
		// Counts gold cells in scan order, so GameObj._arrGold[count] refers to the nth gold cell
		// found. The third one found reads index 2.
		int count = 0;
		GameObject[] gold = GameObject.FindGameObjectsWithTag("Gold");
		foreach (var item in gold) {
			Destroy(item);
		}

		// Rebuilds the level's grid from its object data. Codes of entries with Type 6 are
		// collected and the grid is scanned row by row.
		int[,] arr =LevelData.ObjdataToArr(Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Objdata);
		var list = new Boo.Lang.List<int>();
		for (int i = 1;i< Data.GameObjDatas.Count;i++)
		{
			if (Data.GameObjDatas.ContainsKey(i))
			{
				if (Data.GameObjDatas[i].Type == 6)
				{
					list.Add(Data.GameObjDatas[i].code);
				}
			}
		}
		for (int j = 0;j<SystemTextData.LevelScrenHeight;j++)
		{
			for (int k = 0;k<SystemTextData.LevelScreenWidth;k++)
			{
				for(int t=0;t<list.Count;t++)
				{
					if (arr[j,k] == list[t])
					{
						// Respawns a gold piece at column k, row j only where its flag is 1. The
						// counter advances for every gold cell either way.
						if (GameObj._arrGold[count] == 1)
						{
							GameObj.InsGameObj(list[t],k,j,0f);
						}


						count++;
					}
				}
			}
		}
	}
	/// <summary>
	/// Same scan as ReInsGold but for Type 5 entries, and every match is respawned with no per-cell
	/// flag.
	/// </summary>
	void ReInsStar()
	{
		int[,] arr =LevelData.ObjdataToArr(Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Objdata);
		var list = new Boo.Lang.List<int>();
		for (int i = 0;i< Data.GameObjDatas.Count;i++)
		{
			if (Data.GameObjDatas[i].Type == 5)
			{
				list.Add(Data.GameObjDatas[i].code);
			}
		}
		for (int j = 0;j<SystemTextData.LevelScrenHeight;j++)
		{
			for (int k = 0;k<SystemTextData.LevelScreenWidth;k++)
			{
				for(int t=0;t<list.Count;t++)
				{
					if (arr[j,k] == list[t])
					{
						GameObj.InsGameObj(list[t],k,j,0f);
						
					}
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// Wall and soil contacts end the shot. InDoor only adds 100 points.
		switch (col.collider.tag) {
		case "Wall":
			//碰到墙壁了
			MissileBoom ();
			break;
		case "Soil":
			MissileBoom();
			break;
		case "InDoor":
			GameLevelScr.Score+=100;
			break;
		case"FanTan":
			GameLevelScr.rebondCount++;
			GameLevelScr.Score+=100;
		
			// Captures the velocity at contact; OnCollisionStay2D applies it each step while the
			// board is touched.
			missileV3 = Rigbody2DMissile.velocity;
			PreciseImpact(col);
			//判断角度
			float X = col.collider.transform.position.x-col.collider.transform.FindChild("FanTanGetPoint").transform.position.x;
			float Y = col.collider.transform.position.y-col.collider.transform.FindChild("FanTanGetPoint").transform.position.y;
			Vector2 v = new Vector2(X,Y);
			float angle = Vector2.Angle(missileV3bef,v);
			// The first branch matches velocities within 5 degrees of the axis and the second
			// those of 175 degrees or more.
			if(angle <=5 && angle >=-5)
			{
				isTongXiang = true;
						
			}else if(angle>=175 &&angle <=185 )
			{
				isTongXiang = true;

			}

			//如果触碰的板能动就调用板的方法
			if(col.gameObject.GetComponent<PreFanTan>().GameObjData.AutoMove == 1)
			{
				col.gameObject.GetComponent<PreFanTan>().HowMove();
			}

			SkeletonAnimation skeletonAnimationB=col.transform.GetComponent<SkeletonAnimation>();
			if (skeletonAnimationB != null) {
				skeletonAnimationB.state.AddAnimation(0, "animation", false,0);
				AudioMaid.PlayAudioEX("hitban");
			}

			break;
		}

	}

	void OnCollisionStay2D(Collision2D col)
	{
		

		if(col.collider.tag == "FanTan")
		{
			if(isTongXiang)
			{
				missileV3 = missileV3bef;
			}

			Rigbody2DMissile.velocity =missileV3;
			MissileFlyPose();
			// Turning the board's collider into a trigger lets the projectile leave it.
			// OnTriggerExit2D then makes it solid again.
			col.collider.isTrigger = true;
		}
		
	}


	void OnTriggerExit2D(Collider2D coler)
	{
		if(coler.tag == "FanTan")
		{

			coler.isTrigger = false;
			isTongXiang = false;
		    // The velocity used through this board becomes the reference for the next board's
		    // angle test.
		    missileV3bef = missileV3;

		}
	}

	void OnTriggerEnter2D(Collider2D coler)
	{
		if(coler.tag =="Star")
		{
			//播放音效
			AudioMaid.PlayAudioEX("get_diamond");
			GameLevelScr.starNumGlobal ++;
			coler.GetComponent<Animator>().enabled = true;
			// Retagging stops a second count, and MissileBoom clears StarOut objects when a shot
			// is reset.
			coler.tag = "StarOut";
			// The collected star flies to the object tagged Player at 8 units per second and is
			// destroyed there.
			StartCoroutine(StarMoveLine(coler.gameObject,GameObject.FindGameObjectWithTag("Player").gameObject,8f));
			
		}else if(coler.tag =="Gold")
		{
			AudioMaid.PlayAudioEX("get_diamond");
			GameLevelScr.Score+=100;
			coler.GetComponent<Animator>().enabled = true;
			coler.tag = "GoldOut";	
			StartCoroutine(StarMoveLine(coler.gameObject,GameObject.FindGameObjectWithTag("Player").gameObject,8f));
			GameLevelScr.goldCount++;
		}

		if(coler.tag == "BOSS")
		{
			//这里要保存当前接触到的分数
			int score = GameLevelScr.Score;
			//让其至赢
			GameWin(coler);
			//吃掉炮弹
			MissileBoom();
			//还原分数
			GameLevelScr.Score = score;
			GameLevelScr.isCanFire = false;
		}


	}

	void PreciseImpact(Collision2D col)
	{
		// Snaps the projectile onto the board's position, so every rebound starts from the board's
		// centre.
		Rigbody2DMissile.transform.position = col.collider.transform.position;
	}

	void UIMissileMove(GameObject obj,GameObject target,float speed)
	{
		// The move runs only while missions remain, and each run uses one of them.
		if (GameLevelScr.MissionCount > 0) {
			GameLevelScr.MissionCount--;
			StartCoroutine(MoveType.MoveByLineOnParent(obj,target,speed));
		}
		
	}
	IEnumerator StarMoveLine(GameObject obj, GameObject target, float speed)
	{
		// MoveTowards lands exactly on the target, so the loop ends. At speed 8, a distance of 4
		// takes about half a second.
		while(obj.transform.position != target.transform.position )
		{
			obj.transform.position = Vector3.MoveTowards(obj.transform.position, target.transform.position, speed * Time.deltaTime);
			yield return 0;
		}
		Destroy(obj); 
		
	}
}
