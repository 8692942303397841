/*
 * Shows one achievement row in four GUIText fields: Awake picks fonts once from the screen width,
 * then callers set the texts all at once or one at a time and can show or hide a background mask.
 */
using UnityEngine;

public class AchievementBar : MonoBehaviour
{
	public const int MAX_FONTS_COUNT = 4;
	private	FontSize textSize;
	public GUIText GT_title;
	public GUIText GT_discription_0;
	public GUIText GT_discription_1;
	public GUIText GT_score;
	
	public GameObject background_mask;

	/// <summary>
	/// Both arrays are indexed by the FontSize value, so each needs a font in all four slots; title
	/// fonts also serve the score.
	/// </summary>
	public Font[] FT_title = new Font[MAX_FONTS_COUNT];
	public Font[] FT_discription = new Font[MAX_FONTS_COUNT];
	
	enum FontSize {
		FONT_MINI, FONT_SMALL, FONT_MIDDLE, FONT_LARGE
	};
	public void Awake()
	{
		// Width picks the tier by upper bound (below 300, 400 or 550), so a 480-pixel-wide screen
		// gets FONT_MIDDLE, index 2.
		if (Screen.width < 300) {
			textSize = FontSize.FONT_MINI;
		}
		else if (Screen.width < 400) {
			textSize = FontSize.FONT_SMALL;
		}
		else if (Screen.width < 550) {
			textSize = FontSize.FONT_MIDDLE;
		}
		else {
			textSize = FontSize.FONT_LARGE;
		}
		GT_title.font = FT_title [(int)textSize];
		GT_score.font = FT_title [(int)textSize];
		GT_discription_0.font = FT_discription [(int)textSize];
		GT_discription_1.font = FT_discription [(int)textSize];
	}
	public void setInfo(string title, string discription0, string discription1, string score)
	{
		GT_title.text = title;
		GT_discription_0.text = discription0;
		GT_discription_1.text = discription1;
		GT_score.text = score;
	}
	
	public void setTitle(string title)
	{
		GT_title.text = title;
	}
	
	public void setDiscription0(string discription)
	{
		GT_discription_0.text = discription;
	}
	
	public void setDiscription1(string discription)
	{
		GT_discription_1.text = discription;
	}
	
	public void setScore(string score)
	{
		GT_score.text = score;
	}
	/// <summary>
	/// Copies the flag straight onto the mask's active state.
	/// </summary>
	public void setMask(bool isMask)
	{
		if(isMask)
		{
			background_mask.active = true;
		}
		else
		{
			background_mask.active = false;
		}
	}
}
