/*
 * Label pair for a list row: Awake picks one of four fonts by screen width and applies it to both
 * texts, and setInfo and setValue then set their strings.
 */
using UnityEngine;


public class ListBar : MonoBehaviour {
	public const int MAX_FONTS_COUNT = 4;
	public const int FONT_MINI = 0;
	public const int FONT_SMALL = 1;
	public const int FONT_MIDDLE = 2;
	public const int FON_LARGE = 3;
	
	public GUIText textInfo;
	public GUIText textValue;
	public Font[] fonts = new Font[MAX_FONTS_COUNT]; 
	private int textSize ;
	
	// Use this for initialization
	public void Awake () {
		// The limits are strict, so a 400-pixel-wide screen gets FONT_MIDDLE and a 399-pixel one
		// gets FONT_SMALL.
		if (Screen.width < 300) 
			textSize = FONT_MINI;
		else if (Screen.width < 400) 
			textSize = FONT_SMALL;
		else if (Screen.width < 500) 
			textSize = FONT_MIDDLE;
		else
			textSize = FON_LARGE;
		
		textInfo.font = fonts[textSize];
		textValue.font = fonts[textSize];
	}
	
	public void setInfo (string str) {
		textInfo.text = str;
	}
	
	public void setValue (string newValue) {
		textValue.text = newValue;
	}
}
