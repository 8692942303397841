/*
 * Shows the texture for the current game mode on start, with career and challenge handled and
 * other modes left unchanged; setLoading hides the index object and swaps in the loading texture.
 */
using UnityEngine;

public class GameModeSelect : MonoBehaviour {
	public Texture TT_Game_Mode_Career;
	public Texture TT_Game_Mode_Challege;
	public Texture TT_Game_Mode_Loading;
	public GameObject gameMode;
	public GameObject gameModeIndex;
	
	void Start () {
		switch(GameMode.getMode()){
			case GameMode.MODE_CAREER:
				gameMode.guiTexture.texture = TT_Game_Mode_Career;
				break;
			case GameMode.MODE_CHALLENGE:
				gameMode.guiTexture.texture = TT_Game_Mode_Challege;
				break;
		}		
	}
	
	public void setLoading(){
		gameModeIndex.active = false;
		gameMode.guiTexture.texture = TT_Game_Mode_Loading;
	}
}
