/*
 * Plays background music and button sounds through the AudioSources of two GameObjects. GameData's
 * music and sound flags decide whether playback starts, but the stop methods always stop.
 */
using UnityEngine;

public class AudioControler : MonoBehaviour {
	public GameObject backgroundSound;
	
	public GameObject buttonSound;
	
	public AudioClip AC_background;
	public AudioClip AC_buttonPressed;
	public AudioClip AC_buttonUnPressed;

	
	public void playBackground (){
		if(GameData.isMusicing)
		backgroundSound.audio.Play();
	}
	/// <summary>
	/// Both button sounds share one AudioSource, so swapping the clip and replaying cuts off any
	/// button sound still playing.
	/// </summary>
	public void playButtonPressed (){
		if(GameData.isSounding){
		buttonSound.audio.clip = AC_buttonPressed;
		buttonSound.audio.Play ();
		}
	}
	public void playButtonUnpressed(){
		if(GameData.isSounding){
		buttonSound.audio.clip = AC_buttonUnPressed;
		buttonSound.audio.Play ();
		}
	}
	public void stopBackground(){
		backgroundSound.audio.Stop();
	}
	public void stopButton(){
		buttonSound.audio.Stop();
	}
	public void stop (){
		buttonSound.audio.Stop();
		backgroundSound.audio.Stop();
	}
}
