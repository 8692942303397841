/*
 * Shows the statistics panel on the result screen. show() turns on every panel texture and fills
 * three numbers read from userScore at that moment: hole-in-one count, bull's-eye count and
 * highest single shot score. hide() turns the same textures off and hides the numbers. Nothing
 * here runs per frame, so the numbers do not update while the panel is open.
 */
using UnityEngine;

public class UIResult_Tongji : MonoBehaviour {
	
	public UserScore userScore;
	
	public GUITexture tongji_down;
	
	public GUITexture tongji_up;
	
	public GUITexture tongji_mask_back;
	
	public GUITexture tongji_middle_left_1;
	public GUITexture tongji_middle_left_1_label;
	
	public GUITexture tongji_middle_left_4;
	public GUITexture tongji_middle_left_4_label;
	
	public GUITexture tongji_middle_left_5;
	public GUITexture tongji_middle_left_5_label;
	
	public GUITexture tongji_middle_right_1;
	public NumberTexture tongji_middle_right_1_num;
	
	public GUITexture tongji_middle_right_4;
	public NumberTexture tongji_middle_right_4_num;
	
	public GUITexture tongji_middle_right_5;
	public NumberTexture tongji_middle_right_5_num;
	
	public UIResult_Tongji()
	{}
	
	void Start () {
	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	void Update () {
	}
	
	/// <summary>
	/// show and hide toggle the same set of textures, so any element added to the panel must be
	/// added to both methods.
	/// </summary>
	public void show()
	{
		tongji_down.enabled = true;
		tongji_up.enabled = true;
		tongji_mask_back.enabled = true;
		
		tongji_middle_left_1.enabled = true;
		tongji_middle_left_1_label.enabled = true;
		
		tongji_middle_left_4.enabled = true;
		tongji_middle_left_4_label.enabled = true;
		
		tongji_middle_left_5.enabled = true;
		tongji_middle_left_5_label.enabled = true;
		
		tongji_middle_right_1.enabled = true;
		tongji_middle_right_4.enabled = true;
		tongji_middle_right_5.enabled = true;
		
		// Values are copied when show runs; later changes to userScore are not reflected until the
		// next show.
		tongji_middle_right_1_num.show( userScore.getCountHoleInOne() );
		tongji_middle_right_4_num.show( userScore.getCountBullEye() );
		tongji_middle_right_5_num.show( userScore.getHighestShotScore() );
	}
	
	public void hide()
	{
		tongji_down.enabled = false;
		tongji_up.enabled = false;
		tongji_mask_back.enabled = false;
		
		tongji_middle_left_1.enabled = false;
		tongji_middle_left_1_label.enabled = false;
		
		tongji_middle_left_4.enabled = false;
		tongji_middle_left_4_label.enabled = false;
		
		tongji_middle_left_5.enabled = false;
		tongji_middle_left_5_label.enabled = false;
		
		tongji_middle_right_1.enabled = false;
		tongji_middle_right_4.enabled = false;
		tongji_middle_right_5.enabled = false;
		
		tongji_middle_right_1_num.hide();
		tongji_middle_right_4_num.hide();
		tongji_middle_right_5_num.hide();
	}
	
}
