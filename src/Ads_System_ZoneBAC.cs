/*
 * Holds cross-promotion entries, each a link string plus a sprite, in three static arrays (zones
 * AC, ACEnd and B) shared by every caller. A zone is sized with its SetLength method and then
 * filled with its Push method, which writes slots in order and wraps back to slot zero once the
 * array is full. The Get methods read an entry back and return null while a zone has length zero.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class GameInit 
{
	public string link;
	public Sprite imgShow;
	
	public GameInit(){
		}
	public GameInit( string linkNew, Sprite sprite)
	{
		link = linkNew;
		imgShow = sprite;
	}

	public string GetLink()
	{
		return link.ToString();
	}

	public Sprite GetImage()
	{
		return imgShow;
	}

	public void SetLink(string s)
	{
		link = s;
	}

	public void SetImage(Sprite img)
	{
		imgShow = img;
	}
	
	public void ShowInfo()
	{
	}
}



public class AppInAppGetter : MonoBehaviour{
	public static GameInit[] games_zoneAC = null;
	public static GameInit[] games_zoneB = null;
	public static GameInit[] games_zoneACEnd = null;
	public static float TimeDelayImage_ZoneAC;
	public static float TimeDelayImage_ZoneB;
	public static bool LoadAdsDone_ZoneAC;
	public static bool LoadAdsDone_ZoneB;
	public static int LengthZoneAC;
	public static int LengthZoneB;
	public static int LengthZoneACEnd;
	//đếm số lượng Game gripd
	private static int CountGameIDPush_ZoneAC;
	private static int CountGameIDPush_ZoneACEnd;
	private static int indexGame_ZoneACEnd;
	private static int CountGameIDPush_ZoneB;
	//Biến random số lên để đẩy Game -inApp ra
	private static int indexGame_ZoneAC  ;
	private static int indexGame_ZoneB;
	private static int checkForReapeat;
	private static int  prevZoneUsed;

	/// <summary>
	/// Replaces the zone's array with a new one of this length, so every entry pushed before is
	/// dropped; the push counter keeps its value.
	/// </summary>
	public static void SetLengthGameZoneACEnd(int length)
	{
		LengthZoneACEnd = length;
		games_zoneACEnd = new GameInit[length];
	}

	//set length game zone AC
	public static void SetLengthGameZoneAC(int length)
	{
		LengthZoneAC = length;
		games_zoneAC = new GameInit[length];
	}
	public static void SetLengthGameZoneB(int length)
	{
		LengthZoneB = length;
		games_zoneB = new GameInit[length];
	}
	//Đẩy -game vào cache
	public static void PushGame_ZoneAC (string IdApp, Sprite imgAds)
	{
		//Đẩy Game vào mảng
		if (CountGameIDPush_ZoneAC < LengthZoneAC) {
			games_zoneAC [CountGameIDPush_ZoneAC] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneAC++;
		} else {
			// When the array is full the counter restarts at zero. With length 3, the fourth push
			// overwrites slot 0 and the fifth overwrites slot 1.
			CountGameIDPush_ZoneAC = 0;
			games_zoneAC [CountGameIDPush_ZoneAC] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneAC++;
		}
	}

	public static void PushGame_ZoneACEnd (string IdApp, Sprite imgAds)
	{
		//Đẩy Game vào mảng
		if (CountGameIDPush_ZoneACEnd < LengthZoneACEnd) {
			games_zoneACEnd [CountGameIDPush_ZoneACEnd] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneACEnd++;
		} else {
			CountGameIDPush_ZoneACEnd = 0;
			games_zoneACEnd [CountGameIDPush_ZoneACEnd] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneACEnd++;
		}
	}

	public static GameInit GetGame_ZoneACEnd()
	{
		if (LengthZoneACEnd == 0) {
			return null;
		}
		return games_zoneACEnd [0];
	}

	public static void PushGame_ZoneB (string IdApp, Sprite imgAds)
	{
		//Đẩy Game vào mảng
		if (CountGameIDPush_ZoneB < LengthZoneB) {
			games_zoneB [CountGameIDPush_ZoneB] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneB++;
		} else {
			CountGameIDPush_ZoneB = 0;
			games_zoneB [CountGameIDPush_ZoneB] = new GameInit (IdApp, imgAds);
			CountGameIDPush_ZoneB++;
		}
	}

	/// <summary>
	/// Always returns slot 0. That slot is null until the first push, since a new array holds
	/// nulls.
	/// </summary>
	public static GameInit GetGame_ZoneAC()
	{
		if (LengthZoneAC == 0) {
			return null;
			}
		return games_zoneAC[0];
		}

	public static GameInit GetGame_ZoneB()
	{
		if (LengthZoneB == 0) {
			return null;
		}
		// Draws an index from 0 to 3, and calls alternate. An odd call records its draw in
		// prevZoneUsed. The next call redraws from 0 to 2 until the draw differs from that record,
		// then starts the cycle again. Example: the first call draws 2 and stores it; the second
		// call draws 2 again and keeps redrawing until it gets 0 or 1.
		indexGame_ZoneB = UnityEngine.Random.Range(0,4);
		checkForReapeat++;
		if(checkForReapeat == 2){
			checkForReapeat = 0;
			while( indexGame_ZoneB == prevZoneUsed){
				indexGame_ZoneB = UnityEngine.Random.Range(0,3);
			}
		}else{
			prevZoneUsed = indexGame_ZoneB;
		}
	
		return games_zoneB[indexGame_ZoneB];
	}


}
