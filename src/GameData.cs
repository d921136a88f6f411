/*
 * Holds static state that lasts across scene loads: level, score, best score, gold and the four
 * tool stocks with their DJ use counters. Gold and the best score are saved to PlayerPrefs as they
 * change. GetData builds a comma-separated key:value report and then resets the counters, so each
 * report covers only what happened since the previous one.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public static int AnimalIndex;
	public static int Star = 0;
	public static int LoginDay = 1;
	public static string DayString = "1/1/1970";
	public static int DayCount = -1;
	public static bool IsBgSoundPlay = true;
	public static int gold = 100;
	public static int maxScore = 0;
	public static int score = 0;
	public static int Level = 1;
	public static int MaxLevel = 1;
	public static string url = "https://play.google.com/store/apps/details?id=com.example.tilegame";
	public static bool IsAD = false;
	public static bool IsInternet = true;
	public static string OldData = string.Empty;
	public static string APPID = "s6";
	public static string UID = string.Empty;
	public static int DJCZ = 0;
	/// <summary>
	/// Each stock pairs with a DJ counter: Game moves one from the stock to the counter on use, and
	/// back when a use is cancelled.
	/// </summary>
	public static int CZCount = 2;

	public static int DJSL = 0;
	public static int SLCount = 2;

	public static int DJSX = 0;
	public static int SXCount = 2;

	public static int DJQH = 0;
	public static int YHCount = 2;

	public static int DJFH = 0;
	public static int FF1 = 0;
	public static int FF2 = 0;
	public static int FF3 = 0;
	public static int T = 0;
	public static int M = 0;
	public static int O = 0;
	public static string L = Application.systemLanguage.ToString();
	public static string E = string.Empty;
	public static string P = "安卓";
	public static string B = string.Empty;
	public static string Q = "4";

	public static int State = 1;//0,1.游戏中，2.暂停

	static int AddGold(int g){
		gold += g;
		PlayerPrefs.SetInt("Gold",gold);
		PlayerPrefs.Save ();
		return gold;
	}
	/// <summary>
	/// Only subtracts when gold covers g, but saves gold and returns the outcome either way.
	/// </summary>
	static bool MinusGold(int g){
		bool isSucceed = false;
		if (gold >= g) {
			gold -= g;
			isSucceed = true;
		}
		PlayerPrefs.SetInt("Gold",gold);
		PlayerPrefs.Save ();
		return isSucceed;
	}
	/// <summary>
	/// 设置玩家最高成绩
	/// </summary>
	/// <param name="s">score</param>
	public static int SetMaxScore(int s){
		// Keeps the highest score seen and saves it even when unchanged.
		if (s > maxScore) {
			maxScore = s;
		}
		PlayerPrefs.SetInt ("MaxScore", maxScore);
		PlayerPrefs.Save ();
		return maxScore;
	}
	/// <summary>
	/// 获取每次存储的数据
	/// </summary>
	/// <returns>string.</returns>
	public static string GetData(){
		Debug.Log (B);
		// B must hold a date-time text that DateTime.Parse accepts; T becomes the whole seconds
		// elapsed since then.
		T = (int)(System.DateTime.Now - System.DateTime.Parse (B)).TotalSeconds;
		// This call's score is appended to E, joined with ~ when E already holds entries.
		if(E==string.Empty)
		{
			E = score.ToString();
		}
		else 
		{
			E = E + "~" + score.ToString();
		}

		string str="DJ锤子:"+DJCZ+",DJ沙漏:"+DJSL+",DJ刷新:"+DJSX+",DJ强制交换:"+DJQH+",DJ复活:"+DJFH
			+",FF1:"+FF1+",FF2:"+FF2+",FF3:"+FF3
			+",S:"+maxScore+",T:"+T+",M:"+M+",O:"+O+",L:"+L+",E:"+E+",P:"+P+",AID:"+APPID+",B:"+B+",Q:"+Q;
		DJFH=DJQH= DJSX= DJSL= DJCZ = M = O = FF3 = FF2 = FF1 = 0;
		E=string.Empty;
			return str;
	}
}
