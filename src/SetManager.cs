/*
 * Singleton that owns one Set, created in its constructor, and forwards the mute, sensitivity and
 * ShowRateNum properties to it, so each change is persisted by Set.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SetManager:Singleton<SetManager>{	

	private Set set;
	public SetManager(){		
		this.set = new Set ();
	} 

	public bool MusicMute{
		get{
			return set.MusicMute;
		}set{
			set.MusicMute=value;
		}
	}

	public bool SoundMute{
		get{
			return set.SoundMute;
		}set{
			set.SoundMute=value;
		}
	}

	public float Sensitivity{
		get{
			return set.Sensitivity;
		}set{
			set.Sensitivity=value;
		}
	}

	public int ShowRateNum{
		get{
			return set.ShowRateNum;
		}set{
			set.ShowRateNum=value;
		}
	}

	public void SetBackGroundMusic(){
	}

	public void SetButtonSound(){
	}
}
