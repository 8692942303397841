/*
 * Picks one of four fonts for the attached GUIText from the screen width at Awake, and lets
 * callers activate or deactivate its GameObject.
 */
using UnityEngine;

public class FontSelect : MonoBehaviour {
	public const int MAX_FONTS_COUNT = 4;
	public const int FONT_MINI = 0;
	public const int FONT_SMALL = 1;
	public const int FONT_MIDDLE = 2;
	public const int FONT_LARGE = 3;

	public Font[] fonts = new Font[MAX_FONTS_COUNT];
	
	int textSize;
	
	public void Awake()
	{
		// Thresholds are exclusive upper limits: width 360 picks FONT_SMALL, and exactly 500 picks
		// FONT_LARGE. The chosen slot of fonts must be assigned.
		if (Screen.width < 300)
			textSize = FONT_MINI;
		else if (Screen.width < 400)
			textSize = FONT_SMALL;
		else if (Screen.width < 500)
			textSize = FONT_MIDDLE;
		else 
			textSize = FONT_LARGE;
		this.guiText.font = fonts [textSize];
	}
	public void setActive(bool newActivity){
		this.gameObject.active = newActivity;
	}

	
}
