/*
 * On Escape, acts by play state: it resumes a pause, retries from results, skips the start camera
 * animation into PRE_PLAY, or otherwise pauses unless the first game is running.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			switch(PlayState.getState()){
				case PlayState.State.PAUSE:
					// The controller is looked up by object name on each press.
					GameObject.Find("UIController").GetComponent<UIController>().resume();
					break;
				case PlayState.State.PLAY_RESULT:
					GameObject.Find("UIController").GetComponent<UIController>().retry_resultUi();
					break;	
				case PlayState.State.START:
					Camera.mainCamera.animation.Stop();
					PlayState.setState(PlayState.State.PRE_PLAY);
					break;
				default :
					if(!GameData.isFirstStartGame){
						GameObject.Find("UIController").GetComponent<UIController>().pause();
					}
					break;
			}
		}
	}
}
