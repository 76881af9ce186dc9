/*
 * Wraps PlayerPrefs for settings and totals. The sound and music flags are inverted: a stored 0,
 * which is also the default when nothing is stored, means on, and any other value means off.
 */
using UnityEngine;

public static class Constants  {

	
	public static bool isSoundOn()
	{
		int soundVal = PlayerPrefs.GetInt ("sound", 0);
		if (soundVal == 0)
			return true;
		return false;
	}
	
	public static bool isMusicOn()
	{
		int musicVal = PlayerPrefs.GetInt ("music", 0);  
		
		if (musicVal == 0) {
			return true;
		}
		return false;    
	}
	public static void setMusic(int val){
		PlayerPrefs.SetInt("music",val);
	}
	public static void setSound(int val){
		PlayerPrefs.SetInt("sound",val);
	}

	/// <summary>
	/// The argument is a change, not a new total. It can be negative, and the result is clamped at
	/// zero, so 30 cash plus -50 is saved as 0. The medipack total works the same way.
	/// </summary>
	public static void SetTotalCash(int newCash){

		int cash = GetTotalCash ();
		cash += newCash ;
		
		if (cash < 0) {
			cash = 0;
		}	

		PlayerPrefs.SetInt("TotalCash",cash);
	}

	public static int GetTotalCash(){
	
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}

	public static void SetTotalMediPack(int newMediPack){
		
		int mediPack = GetTotalMediPack ();
		mediPack += newMediPack ;
		
		if (mediPack < 0) {
			mediPack = 0;
		}	
		
		PlayerPrefs.SetInt("TotalMediPack",mediPack);
	}
	
	public static int GetTotalMediPack(){
		
		return PlayerPrefs.GetInt ("TotalMediPack", 0);
	}

}
