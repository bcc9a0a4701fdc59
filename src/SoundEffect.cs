using UnityEngine;

public class SoundEffect : MonoBehaviour {
	//Am thanh
	public AudioClip audioFinishAction;
	public AudioClip audioCap;
	public AudioClip audioCapSucess;

	//Ket thuc 1 action
	public void PlayAudioFinishAction(){
		PlayAudio(audioFinishAction);
	}

	//Chup anh
	public void PlayAudioCap(){
		PlayAudio(audioCap);
	}

	public void PlayAudioCapSucess(){
		PlayAudio(audioCapSucess);
	}

	private void PlayAudio(AudioClip clip){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && clip != null)
	    {
	        audio.clip = clip;
	        audio.volume = 1.0f;
	        audio.loop = false;
	        audio.Play();
	    }
	}
}
