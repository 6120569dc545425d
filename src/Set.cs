/*
 * Keeps the music and sound mute flags, a sensitivity value and the ShowRateNum counter. It loads
 * them from PlayerPrefs in the constructor and saves each one when it is assigned.
 */
using UnityEngine;
using PlayerPrefs = UitlPlayerPrefabs.PlayerPrefs;

public class Set{		


	public const string CONST_MUSIC="CONST_MUSIC";
	public const string CONST_SOUND="CONST_SOUND";
	public const string CONST_SENSITIVITY="CONST_SENSITIVITY";
	public const string CONST_SHOWRATENUM="CONST_SHOWRATENUM";

	private bool musicMute;
	private bool soundMute;
	private float sensitivity;

	private int showRateNum;

	private float musicVolume;
	private float soundVolume;

	public Set(){
		musicMute=PlayerPrefs.GetBool (CONST_MUSIC,false);
		soundMute=PlayerPrefs.GetBool (CONST_SOUND,false);
		// Sensitivity falls back to 0.08 when nothing is stored; both mute flags default to off.
		sensitivity=PlayerPrefs.GetFloat (CONST_SENSITIVITY,0.08f);
		showRateNum = PlayerPrefs.GetInt (CONST_SHOWRATENUM, 0);
	}

	public bool MusicMute{
		get{ 
			return musicMute;
		}
		set{
			// Writes only when the value changes, unlike Sensitivity and ShowRateNum, which write
			// on every assignment.
			if(musicMute!=value){
				musicMute=value;
				PlayerPrefs.SetBool (CONST_MUSIC,value);
			}
		}
	}

	public bool SoundMute{
		get{ 
			return soundMute;
		}
		set{
			if (soundMute != value) {
				soundMute = value;
				PlayerPrefs.SetBool (CONST_SOUND, value);
			}
		}
	} 



	public float Sensitivity{
		get{
			return sensitivity;
		}
		set{
			this.sensitivity=value;
			PlayerPrefs.SetFloat (CONST_SENSITIVITY,value);
		}
	}

	public int ShowRateNum{
		get{
			return showRateNum;
		}
		set{
			this.showRateNum=value;
			PlayerPrefs.SetInt (CONST_SHOWRATENUM,showRateNum);
		}
	}


}
