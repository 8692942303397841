/*
 * Options screen with on/off toggle pairs for music and sound, a reset-data button with a yes/no
 * confirmation panel, and a Back button. Start applies the saved settings, which also saves them
 * again. In DISPLAY a single touch drives everything: the toggles act on touch-down, while reset
 * and Back show a pressed look and act on release inside. A reset click shows the confirmation
 * panel and switches to RESETING, where only a release on yes or no is read, and both return to
 * DISPLAY.
 */
using UnityEngine;

public class GUI_OptionScene : MonoBehaviour {

    enum Option_STATE{
		WAIT,MOVE_IN,DISPLAY,RESETING,MOVE_OUT
	}
	
	public Texture TT_button_on_normal;
	public Texture TT_button_on_pressed;
	
	public Texture TT_button_off_normal;
	public Texture TT_button_off_pressed;
	
	public GameObject BT_music_on;
	public GameObject BT_music_off;
	
	public GameObject image_music;
	public Texture TT_music_on;
	public Texture TT_music_off;
	
	public GameObject BT_sound_on;
	public GameObject BT_sound_off;
		
	public GameObject image_sound;
	public Texture TT_sound_on;
	public Texture TT_sound_off;
	
	public GameObject BT_resetData;
	public Texture TT_reset_normal;
	public Texture TT_reset_pressed;
	
	public GameObject restDataContainer;
	public GameObject BT_restDate_yes;
	public GameObject BT_restDate_no;
	
	public GameObject BT_back;
	public Texture TT_back_normal;
	public Texture TT_back_pressed;
	
	private Option_STATE state;
	private AudioControler CT_audio;
	private AndroidJavaClass jc;
	private AndroidJavaObject currentActivity;
	
	/// <summary>
	/// Only stores the state; the callers show or hide the panels.
	/// </summary>
	private void setState (Option_STATE newState) {
			state = newState;	
	}
	
	private void Awake(){
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");		
		currentActivity.Call("internalShowFeatureView");
	}
	
	// Use this for initialization
	private void Start () {
		CT_audio = gameObject.GetComponent<AudioControler>();
		// Only the first touch is read, so multi-touch is switched off.
		Input.multiTouchEnabled = false;
		setState(Option_STATE.DISPLAY);
		setSound(GameData.isSounding);
		setMusic(GameData.isMusicing);
        CT_audio.playBackground();
    }
	
	// Update is called once per frame
	private void Update () {
		switch (state) {
			case Option_STATE.WAIT:
				break;
			case Option_STATE.MOVE_IN:
				break;
			case Option_STATE.DISPLAY:
				// Escape goes straight to the start level, without the Back button's sound or
				// GameLevel.backToStart.
				if(Input.GetKeyDown(KeyCode.Escape)){		
					currentActivity.Call("internalHideFeatureView");		
					Application.LoadLevel(GameLevel.GAME_LEVEL_START);
				}
				
				if (Input.touchCount>0) {
					Touch touch = Input.touches[0];
					switch(touch.phase) {
						// One touch-down can hit several areas, and each check acts on its own.
						// Reset is tested before Back, so at most one of them is pressed.
						case TouchPhase.Began:	
							checkMusicOn(touch);
							checkMusicOff(touch);		
							checkSoundOn(touch);
							checkSoundOff(touch);	
									
							if(inArea(touch,BT_resetData)){
								resetPressed();
							}else if(inArea(touch,BT_back)){
								backPressed();
							}
							
							break;	
						case TouchPhase.Moved:	
							// Moving off the button restores its normal look, so a release outside
							// does no click. Only a change of look plays the click sound.
							if(inArea(touch,BT_resetData)){
								if(BT_resetData.guiTexture.texture != TT_reset_pressed){
									resetPressed();
								}
							}else if(BT_resetData.guiTexture.texture != TT_reset_normal){
								resetNormal();
							}
							
							if(inArea(touch,BT_back)){
								if(BT_back.guiTexture.texture != TT_back_pressed){
									backPressed();
								}
							}else if(BT_back.guiTexture.texture != TT_back_normal){
								backNormal();
							}
							break;			
						// A release inside counts as a click even if the touch began elsewhere.
						case TouchPhase.Ended:	
							if(inArea(touch,BT_resetData)){
								resetClick();
							}else if(inArea(touch,BT_back)){
								backClick();
							}				  			  
							break;	
					}
				}
				break;	
			case Option_STATE.RESETING:
				if(Input.touchCount>0){
					Touch touch = Input.touches[0];
					// Touches outside both buttons leave the panel open; yes wipes saved data
					// through GameData.clearData before the panel closes.
					if(touch.phase==TouchPhase.Ended||touch.phase==TouchPhase.Canceled){
						if(inArea(touch,BT_restDate_yes)){
							GameData.clearData();
							restDataContainer.SetActiveRecursively(false);
							setState(Option_STATE.DISPLAY);
						}else if(inArea(touch,BT_restDate_no)){
							restDataContainer.SetActiveRecursively(false);
							setState(Option_STATE.DISPLAY);
						}
					}					
				}
				break;
			case Option_STATE.MOVE_OUT:
				break;
		}
	}
	
	private void OnApplicationPause(bool pause) {
		if(currentActivity!=null){
			currentActivity.Call("internalHideFeatureIconView");    
		}
	}
	
	private bool inArea (Touch touch, GameObject mArea) {
		if (touch.position.x > mArea.guiTexture.GetScreenRect().xMin 
		    && touch.position.x < mArea.guiTexture.GetScreenRect().xMax 
		    && touch.position.y > mArea.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < mArea.guiTexture.GetScreenRect().yMax) {
			return true;
		}
		return false;  
	}	
	
	/**********************************
	* Function          :  Music Set
	* INPUT PROMATER    :  bool Music 
	**********************************
	*/
	private void setMusic(bool isOn){
		// Marks the active half of the pair as pressed and the other as normal, then saves the
		// choice at once.
		if(isOn){
			BT_music_on.guiTexture.texture = TT_button_on_pressed;
			BT_music_off.guiTexture.texture = TT_button_off_normal;
			image_music.guiTexture.texture = TT_music_on;
		}else{
			BT_music_on.guiTexture.texture = TT_button_on_normal;
			BT_music_off.guiTexture.texture = TT_button_off_pressed;
			image_music.guiTexture.texture = TT_music_off;
		}
		GameData.saveMusic(isOn);
		GameData.saveData();
		
	}
	
	/// <summary>
	/// The on button's hit area is trimmed by 20 pixels at its right edge and the off button's by
	/// 20 at its left, which leaves a gap between the pair. Choosing music on also starts the
	/// background track.
	/// </summary>
	private void checkMusicOn (Touch touch) {
		if (touch.position.x > BT_music_on.guiTexture.GetScreenRect().xMin                                                
		    && touch.position.x < BT_music_on.guiTexture.GetScreenRect().xMax - 20f                
		    && touch.position.y > BT_music_on.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < BT_music_on.guiTexture.GetScreenRect().yMax) {
			setMusic(true);
            CT_audio.playBackground();
		}
	}

	private void checkMusicOff(Touch touch) {
		if (touch.position.x > BT_music_off.guiTexture.GetScreenRect().xMin + 20f                                                
		    && touch.position.x < BT_music_off.guiTexture.GetScreenRect().xMax                
		    && touch.position.y > BT_music_off.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < BT_music_off.guiTexture.GetScreenRect().yMax) {	
			setMusic(false);
            CT_audio.stopBackground();
		}
	}


	private void setSound(bool isOn){

		if(isOn){
			BT_sound_on.guiTexture.texture = TT_button_on_pressed;
			BT_sound_off.guiTexture.texture = TT_button_off_normal;
			image_sound.guiTexture.texture = TT_sound_on;
		}else{
			BT_sound_on.guiTexture.texture = TT_button_on_normal;
			BT_sound_off.guiTexture.texture = TT_button_off_pressed;
			image_sound.guiTexture.texture = TT_sound_off;
		}	
		GameData.saveSound(isOn);
		GameData.saveData();
	}
	
	/// <summary>
	/// After sound is enabled a button sound plays as feedback; disabling it calls stopButton
	/// instead.
	/// </summary>
	private void checkSoundOn (Touch touch) {
		if (touch.position.x > BT_sound_on.guiTexture.GetScreenRect().xMin                                                
		    && touch.position.x < BT_sound_on.guiTexture.GetScreenRect().xMax - 20f                
		    && touch.position.y > BT_sound_on.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < BT_sound_on.guiTexture.GetScreenRect().yMax) {
			setSound(true);
            CT_audio.playButtonUnpressed();
		}
	}
	
	private void checkSoundOff(Touch touch) {
		if (touch.position.x > BT_sound_off.guiTexture.GetScreenRect().xMin + 20f                                                
		    && touch.position.x < BT_sound_off.guiTexture.GetScreenRect().xMax                
		    && touch.position.y > BT_sound_off.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < BT_sound_off.guiTexture.GetScreenRect().yMax) {	
			setSound(false);
            CT_audio.stopButton();
		}
	}
	
	private void resetPressed(){
		CT_audio.playButtonPressed();
		BT_resetData.guiTexture.texture = TT_reset_pressed;
	}
	
	private void resetNormal(){
		CT_audio.playButtonUnpressed();
		BT_resetData.guiTexture.texture = TT_reset_normal;
	}
	
	/// <summary>
	/// Opens the confirmation panel and switches to RESETING, where the DISPLAY button handling no
	/// longer runs.
	/// </summary>
	private void resetClick(){
		CT_audio.playButtonUnpressed();
		BT_resetData.guiTexture.texture = TT_reset_normal;
		restDataContainer.SetActiveRecursively(true);
		setState(Option_STATE.RESETING);
	}
	
	private void backPressed(){
		CT_audio.playButtonPressed();
		BT_back.guiTexture.texture = TT_back_pressed;
	}
	
	private void backNormal(){
		CT_audio.playButtonUnpressed();
		BT_back.guiTexture.texture = TT_back_normal;
	}
	
	/// <summary>
	/// Hands navigation to GameLevel.backToStart and calls the activity's hide method.
	/// </summary>
	private void backClick(){
		CT_audio.playButtonUnpressed();
		BT_back.guiTexture.texture = TT_back_normal;
		GameLevel.backToStart();
		currentActivity.Call("internalHideFeatureView");		
	}
}
