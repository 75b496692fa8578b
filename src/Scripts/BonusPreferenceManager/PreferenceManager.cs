/*
 * Stores player settings and currency in PlayerPrefs behind static properties. Awake seeds default
 * values the first time the app runs.
 */
using UnityEngine;

public class PreferenceManager : MonoBehaviour {

	#region Properties
	public static string SpeedUnit{
		get{
			return PlayerPrefs.GetString("SpeedUnit");
		}
		set{
			PlayerPrefs.SetString("SpeedUnit", value);
		}
	}	
	
	public static int chapterCount{
		get{
			return PlayerPrefs.GetInt("chapterCount");
		}
		set{
			PlayerPrefs.SetInt("chapterCount", value);		}
	}
	public static float sensitivity{
		get{
			return PlayerPrefs.GetFloat("sensitivity");
		}
		set{
			// Stored values are kept between 0.3 and 1.0: setting 1.5 stores 1.0.
			PlayerPrefs.SetFloat("sensitivity", Mathf.Clamp(value, 0.3f, 1.0f));
		}
	}	
	public static long gold{
		get{
			return PlayerPrefsX.GetLong("gold");
		}
		set{
			PlayerPrefsX.SetLong("gold", value);
		}

	}

	public static bool isSFXEnabled{
		get{
			// Booleans are kept as 1 or 0. A missing key reads as 0, and so as false.
			if(PlayerPrefs.GetInt("isSFXEnabled") == 1){
				return true;
			}else{
				return false;
			}
		}
		set{
			PlayerPrefs.SetInt("isSFXEnabled", (value) ? 1 : 0);
		}
	}
	public static bool isMusicEnabled{
		get{
			if(PlayerPrefs.GetInt("isMusicEnabled") == 1){
				return true;
			}else{
				return false;
			}
		}
		set{
			PlayerPrefs.SetInt("isMusicEnabled", (value) ? 1 : 0);
		}
	}
	public static float SFXVolume{
		get{
			return PlayerPrefs.GetFloat("SFXVolume");
		}
		set{
			PlayerPrefs.SetFloat("SFXVolume", value);
		}
	}
	#endregion Properties

	#region EVENT_HANDLING
	void Awake(){
		SetupGamePreferenceOnFirstLaunch();
	}
	#endregion EVENT_HANDLING
	#region
	void SetupGamePreferenceOnFirstLaunch(){
		int firstTimePlay = 2;//Change here this every time to reset the PlayerPrefs to default values
		// The marker key is the number's text, here "2". While it is absent, every saved value is
		// wiped, including gold and best times, and the defaults are written.
		if(!PlayerPrefs.HasKey(firstTimePlay.ToString())){
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			PlayerPrefs.SetInt(firstTimePlay.ToString(), firstTimePlay);
			
			isSFXEnabled = true;
			isMusicEnabled = true;
			SFXVolume = 0.75f;
			SpeedUnit = "Kmh";
			gold = 1000;
			chapterCount = 1;
			sensitivity = 0.3f;
			PlayerPrefs.Save();
		}
	}
	#endregion
}
