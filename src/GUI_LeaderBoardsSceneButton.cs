/*
 * Swaps a leaderboard button's background and label between normal and pressed texture pairs;
 * Awake starts it normal, and click restores the normal pair exactly as normal does.
 */
using UnityEngine;

public class GUI_LeaderBoardsSceneButton : MonoBehaviour {
	
	public GameObject background;
	public GameObject text;

	public Texture TT_Background_normal;
	public Texture TT_Background_pressed;
	public Texture TT_Text_normal;
	public Texture TT_Text_pressed;
	public void pressed()
	{
		background.guiTexture.texture = TT_Background_pressed;
		text.guiTexture.texture = TT_Text_pressed;
	}
	
	public void normal()
	{
		background.guiTexture.texture = TT_Background_normal;
		text.guiTexture.texture = TT_Text_normal;
	}
	public void click()
	{
		background.guiTexture.texture = TT_Background_normal;
		text.guiTexture.texture = TT_Text_normal;
	}
	
	public void Awake () 
	{
		normal();
	}
}
