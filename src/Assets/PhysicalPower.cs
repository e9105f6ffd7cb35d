/*
 * Stamina system whose only persisted value is RecoverPowerTime, the moment power will be full
 * again. PowerValue is rebuilt from the seconds left until that moment, at one point per
 * TimeRecoverPowerOnMinute minutes, rounding a started point up as missing. For example, with 5
 * minutes per point, 610 s left gives max minus 3. PhysicalPowerStar must run first. Spending
 * pushes the full time later, and buying pulls it earlier. While isTimeGoing is set, the
 * TimeRunning coroutine counts down, adds points and stops at the full time.
 */
using UnityEngine;
using System.Collections;
using System;

public class PhysicalPower  {


	//玩家的体力 
	public static int PowerValue ;
	//体力恢复的单位分钟
	public static int RecoverTimeOnSecond ;
	//玩家最后恢复最大体力的时间
	public static DateTime RecoverPowerTime ;
	//当前时间与玩家最后恢复最大体力时间的差
	public static TimeSpan recoverTime;
	//体力回复计时器是否在运行中
	public static bool isTimeGoing ;
	//体力初始化

	public static void PhysicalPowerStar (){
		//如果当前体力数据为空的情况 第一次打开游戏时
		if (!PlayerPrefs.HasKey ("PlayerPowerMonth")) {
			//玩家最后恢复最大体力的时间改为当前时间
			RecoverPowerTime = DateTime.Now;
			//存储玩家最后恢复最大体力的时间
			SavePower();
			//玩家体力为最大体力
			PowerValue = SystemTextData.MaxPower;

		}
		//不是第一次打开游戏
		else {
			//获取玩家最后恢复最大体力的时间
			RecoverPowerTime = GetTime ();
			//如果当前时间小于玩家最后恢复最大体力的时间
			if (DateTime.Compare (DateTime.Now, RecoverPowerTime) <= 0) {

				// The full time is still ahead, so the seconds left are computed first, because
				// NowadayPower reads recoverTime.
				isTimeGoing = true;
				//恢复玩家体力计时器开始工作
				RecoverPowerOnTime ();

				//计算当前体力数值
				NowadayPower ();
			} 
			//当前时间大于玩家最后恢复最大体力的时间 直接恢复最大体力
			else {
				// The full time passed while the game was closed, so power is simply full.
				PowerValue = SystemTextData.MaxPower;
			}
		}
	
	}

//体力购票
	public static void PowerAddByMoney ( int power){

		int allPower =PowerValue+ power;
		if (allPower < SystemTextData.MaxPower) {
			// Negative seconds move the full time earlier by the bought points: 2 points at 5
			// minutes per point pull it back 600 s.
			RecoverPowerTime = RecoverPowerTime.AddSeconds (power * 60 * -SystemTextData.TimeRecoverPowerOnMinute);
			PowerValue = allPower;
		} else {
			// Reaching max resets the full time to now and stops the countdown.
			RecoverPowerTime = DateTime.Now;
			PowerValue = SystemTextData.MaxPower;
			isTimeGoing = false;
		}

		SavePower ();

	}

	//增加体力
	public static void PowerAdd (int power){
		// Does not move RecoverPowerTime; only the value and the countdown flag change.
		int allPower =PowerValue+ power;
		if (allPower < SystemTextData.MaxPower) {

			PowerValue = allPower;
		} else {
			PowerValue = SystemTextData.MaxPower;
			isTimeGoing = false;
		}

		SavePower ();
	}
	//减少体力
	public static void PowerReduce (int power){
		int allPower =PowerValue-power;
		if (allPower < SystemTextData.MaxPower) {
			isTimeGoing = true;
		}
		if (allPower <= 0) {
			// Power is clamped at 0, and power is replaced by the points actually removed, so the
			// full time moves only by those.
			power = PowerValue;
			PowerValue = 0;
			Debug.Log("Power lower than 0!");
		}else{
			PowerValue = allPower;
		}
		// If power was already full, counting starts from now; otherwise the cost is added after
		// the pending recovery. Spending 1 at full with 5 minutes per point sets the full time 300
		// s ahead.
		if(DateTime.Compare(DateTime.Now,RecoverPowerTime)>=0){
			RecoverPowerTime = DateTime.Now.AddSeconds(power * 60 * SystemTextData.TimeRecoverPowerOnMinute);
		}else{
			RecoverPowerTime = RecoverPowerTime.AddSeconds(power * 60 * SystemTextData.TimeRecoverPowerOnMinute);
		}
		SavePower();
	}
		

	//存储玩家最后恢复最大体力的时间
	public static void SavePower(){
		//当前时间
		PlayerPrefs.SetInt ("PlayerPowerYear", RecoverPowerTime.Year);
		//月
		PlayerPrefs.SetInt ("PlayerPowerMonth", RecoverPowerTime.Month);
		//日
		PlayerPrefs.SetInt ("PlayerPowerDay", RecoverPowerTime.Day);
		//时
		PlayerPrefs.SetInt ("PlayerPowerHour", RecoverPowerTime.Hour);
		//分
		PlayerPrefs.SetInt ("PlayerPowerMinute", RecoverPowerTime.Minute);
		//秒
		PlayerPrefs.SetInt ("PlayerPowerSecond", RecoverPowerTime.Second);

	}

	//恢复玩家体力计时器开始工作
	public static  void RecoverPowerOnTime(){
		//最后一次恢复最大体力的时间与现在时间的差
		recoverTime = RecoverPowerTime	-	DateTime.Now;

		//秒化
		RecoverTimeOnSecond = (int)recoverTime.TotalSeconds ;
	}

	//计算玩家当前体力
	public static void NowadayPower (){
		//如果玩家体力小于最大体力
		if (PowerValue <= SystemTextData.MaxPower) {
			//画了一个体力点 需要一分钟 剩余的时间是
			//最后一次恢复最大体力的时间  与当前时间的差 除一分钟的时间（即秒化后除60）
			///     总的需要恢复的时间  除一次画点的时间 (秒化 除60）
			PowerValue = SystemTextData.MaxPower - 
				(int)(-0.1f + recoverTime.TotalSeconds + 60*SystemTextData.TimeRecoverPowerOnMinute)/60/SystemTextData.TimeRecoverPowerOnMinute;
		}
	}

	//获得该玩家最后恢复最大体力的时间
	public static DateTime GetTime (){
		//获得 年 月 日 时 分 秒 构造出时间
		DateTime playerPreTime = new DateTime(
			PlayerPrefs.GetInt("PlayerPowerYear", 0),
			PlayerPrefs.GetInt("PlayerPowerMonth", 0),
			PlayerPrefs.GetInt("PlayerPowerDay", 0),
			PlayerPrefs.GetInt("PlayerPowerHour", 0),
			PlayerPrefs.GetInt ("PlayerPowerMinute", 0),
			PlayerPrefs.GetInt ("PlayerPowerSecond", 0)
		);
		// Built at whole-second precision from the same six keys that SavePower writes.
		return playerPreTime;
	}

	//恢复体力计时器
	public static IEnumerator  TimeRunning(){
		// dt is the coroutine's own one-second clock.
		DateTime dt = DateTime.Now;
		TimeSpan charSpan = new TimeSpan (0, 0, 0, 1);
		while (isTimeGoing) {
			//间隔相差1s时 做一些事情
			DateTime charDt = DateTime.Now;
			// Power is re-derived only once a real second has passed since dt.
			if (charDt.Subtract (dt) >= charSpan) {
				//当前时间
				dt = DateTime.Now;
				//现在的体力
				NowadayPower ();
			}

			//RecoverPowerTime 体力自动恢复的时间
			recoverTime = RecoverPowerTime.Subtract (dt);
			RecoverTimeOnSecond = (int)recoverTime.TotalSeconds;
			// dt advances one second per pass, matching the one-second wait at the end of the
			// loop.
			dt = dt.AddSeconds (1);
			// A point is added each time the seconds left land on a multiple of one point's
			// duration, e.g. 600 or 300 at 5 minutes per point.
			if (RecoverTimeOnSecond % (60 * SystemTextData.TimeRecoverPowerOnMinute) == 0) {

				PowerAdd (1);
			}
			//检查时间

			if (recoverTime.TotalSeconds <= 0) {
				// The countdown ends once the full time is reached.
				isTimeGoing = false;
			}
			yield return new WaitForSeconds (1);
		}
			
	}
	//秒化体力恢复时间
	public static string GetPowerTimeOnStr (){
		// The seconds left, modulo one point's duration, give the time to the next point: 725 s at
		// 5 minutes per point leaves 125, shown as "2:05".
		string str = string.Empty;
		//如果体力小于最大体力
		if (isTimeGoing) {
			//秒化 求余 秒化求余再求余 得到秒化后对60的余数（秒）
			int sec = (int)recoverTime.TotalSeconds % (60*SystemTextData.TimeRecoverPowerOnMinute) % 60;
			//秒化 求余分钟数  再除60 得到分钟数
			int min = (int)recoverTime.TotalSeconds % (60*SystemTextData.TimeRecoverPowerOnMinute) / 60;
			string strSec ;
			// Single-digit seconds get a leading zero.
			if (sec > 9) {
				strSec = sec.ToString ();

			} else {
				strSec = "0" + sec;
			}
			str = min + ":" + strSec;

		} else {
			// No running countdown means power is full.
			str = "MAX";
		}
		return str;
	}
}
