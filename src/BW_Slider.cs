/*
 * A debug slider drawn with immediate-mode GUI. onGUI takes the current value, lets the user drag
 * it between -range and range or type it, and returns the result, so the caller writes it back
 * each frame. A title button expands or collapses an options row for zeroing, range, length and
 * hiding. init and the set methods compute every rectangle through resetPos, and onGUI only reads
 * them.
 */
using UnityEngine;

public class BW_Slider {
	//Position
	public float value;
	private Vector2 position;
	private float length;
	/// <summary>
	/// True lays the slider out vertically and false horizontally, matching GUI_TYPE_VETICAL and
	/// GUI_TYPE_HORIZONTAL.
	/// </summary>
	private bool type;
	//Range
	public float range;
	//GUI title
	public string title;
	//Variable need to be calculted
	private bool sliderFlag;
	private bool optionFlag;
	
	
	//GUI static variable
	public static bool GUI_TYPE_VETICAL = true;
	public static bool GUI_TYPE_HORIZONTAL = false;
	public static float GUI_HEIGHT = 20;
	public static float GUI_TITLE_WIDTH = 40;
	public static float GUI_TEXT_WIDTH = 60;
	
	private static float GUI_OPT_HEIGHT = 20;
	private static float GUI_OPT_WIDTH = 40;

		//GUI
		private Rect titlePos, switchPos, sliderPos, textPos;
		//For option
		private Rect zeroPos,typeSwitchPos,rangeTitlePos,rangePos,lengthTitlePos,lengthPos,cancelSliderPos;
		/// <summary>
		/// Length typed in the options field; it is copied to length only once it differs by more
		/// than 10.
		/// </summary>
		private float tmpLength;
		private GUIStyle fontStyle;
		
	
	
	//Functions
	public void init (float posX, float posY, bool initType, float initLength , float initRange , string initTitle){
		position.x = posX;
		position.y = posY;
		type = initType;
		tmpLength = length = initLength;
		range = initRange;
		title = initTitle;
		resetPos();
		fontStyle = new GUIStyle();
		// init must run before onGUI, which draws its labels with this style.
		fontStyle.alignment = TextAnchor.MiddleRight;
	}
	public void resetPos(){
		float maxLength;
		if(type == GUI_TYPE_VETICAL){
			maxLength = Screen.height - position.y;
		}else{
			maxLength = Screen.width - position.x;
		}
		// Length is capped at the room left from the position to the bottom edge (vertical) or
		// right edge (horizontal). At x 600 on an 800-pixel-wide screen, a length of 240 becomes
		// 200.
		length = length < maxLength ? length : maxLength ;

		//x position
		float posTmp;
		posTmp = position.x;
		titlePos.x = posTmp;
		switchPos.x = posTmp;

		//y position
		posTmp = position.y;
		titlePos.y = posTmp;
		switchPos.y = posTmp;

		//width
		posTmp = GUI_TITLE_WIDTH;
		titlePos.width = posTmp;
		switchPos.width = posTmp;

		//height
		posTmp = GUI_HEIGHT;
		titlePos.height = posTmp;
		switchPos.height = posTmp;

		// Horizontal: title, slider and value box share one row. A length of 240 gives a 140-wide
		// slider starting at x+40, with the text box at x+180. The options row goes below, or
		// above when the row below would reach the screen bottom.
		if(type == GUI_TYPE_HORIZONTAL){
			//X position
			sliderPos.x = titlePos.x + titlePos.width;
			sliderPos.y = position.y;
			sliderPos.width = length - GUI_TITLE_WIDTH -GUI_TEXT_WIDTH;
			sliderPos.height = GUI_HEIGHT;
			
			
			textPos.x = sliderPos.x + sliderPos.width;
			textPos.y = position.y ;
			textPos.width =GUI_TEXT_WIDTH;
			textPos.height =GUI_HEIGHT;		

			//option size

			//width
			posTmp = GUI_OPT_WIDTH;
			cancelSliderPos.width = posTmp;
			posTmp = posTmp;
			lengthPos.width = posTmp;
			posTmp = posTmp;
			lengthTitlePos.width = posTmp;
			posTmp = posTmp;
			rangeTitlePos.width = posTmp;
			posTmp = posTmp;
			rangePos.width = posTmp;
			zeroPos.width = posTmp;
			
			//height
			posTmp = GUI_OPT_HEIGHT;
			cancelSliderPos.height = posTmp;
			posTmp = posTmp;
			lengthPos.height = posTmp;
			posTmp = posTmp;
			lengthTitlePos.height = posTmp;
			posTmp = posTmp;
			rangeTitlePos.height = posTmp;
			posTmp = posTmp;
			rangePos.height = posTmp ;
			zeroPos.height = posTmp;
			// The options row starts under the slider's left edge with clear, range label, range
			// field, length label and length field, each 40 wide. Hide is right-aligned to the
			// slider's end.
			zeroPos.x = sliderPos.x;

			rangeTitlePos.x = zeroPos.x + zeroPos.width;
			rangePos.x = rangeTitlePos.x + rangeTitlePos.width;
			
			lengthTitlePos.x = rangePos.x + rangePos.width;
			lengthPos.x = lengthTitlePos.x + lengthTitlePos.width;
			cancelSliderPos.x = sliderPos.x + sliderPos.width - cancelSliderPos.width;
			
			//if the height is big enough
			if(position.y + GUI_HEIGHT < Screen.height){
				posTmp = titlePos.y + titlePos.height;
				cancelSliderPos.y = posTmp;
				posTmp = posTmp;
				lengthTitlePos.y = posTmp;
				posTmp = posTmp;
				lengthPos.y = posTmp;
				posTmp = posTmp;
				rangePos.y = posTmp;
				posTmp = posTmp;
				rangeTitlePos.y = posTmp;
				zeroPos.y = posTmp;		
			}else{
				posTmp = titlePos.y - titlePos.height;
				cancelSliderPos.y = posTmp;
				posTmp = posTmp;
				lengthTitlePos.y = posTmp;
				posTmp = posTmp;
				lengthPos.y = posTmp;
				posTmp = posTmp;
				rangePos.y = posTmp;
				posTmp = posTmp;
				rangeTitlePos.y = posTmp;
				zeroPos.y = posTmp;
			}			
		}else{
			//Y position
			sliderPos.x = position.x;
			// Vertical: the title is on top, with the slider beneath it, GUI_HEIGHT wide and
			// length minus 40 tall, and the value box under it. Options stack downward in a column
			// right of the title, or left of it when the title would reach the right edge.
			sliderPos.y = titlePos.y + titlePos.height;
			sliderPos.width = GUI_HEIGHT;
			sliderPos.height = length - GUI_HEIGHT*2;
			
			textPos.x = position.x;
			textPos.y = sliderPos.y + sliderPos.height;
			textPos.width =GUI_TEXT_WIDTH;
			textPos.height =GUI_HEIGHT;
			
			//option size
			//width
			posTmp = GUI_OPT_WIDTH;
			cancelSliderPos.width = posTmp;
			posTmp = posTmp;
			lengthPos.width = posTmp;
			posTmp = posTmp;
			lengthTitlePos.width = posTmp;
			posTmp = posTmp;
			rangeTitlePos.width = posTmp;
			posTmp = posTmp;
			rangePos.width = posTmp;
			zeroPos.width = posTmp;
			
			//height
			posTmp = GUI_OPT_HEIGHT;
			cancelSliderPos.height = posTmp;
			posTmp = posTmp;
			lengthPos.height = posTmp;
			posTmp = posTmp;
			lengthTitlePos.height = posTmp;
			posTmp = posTmp;
			rangeTitlePos.height = posTmp;
			posTmp = posTmp;
			rangePos.height = posTmp;
			zeroPos.height = posTmp;
			zeroPos.y = sliderPos.y;
			
			rangeTitlePos.y = zeroPos.y + zeroPos.height;
			rangePos.y = rangeTitlePos.y + rangeTitlePos.height;
			
			lengthTitlePos.y = rangePos.y + rangePos.height;
			lengthPos.y = lengthTitlePos.y + lengthTitlePos.height;
			cancelSliderPos.y = sliderPos.y + sliderPos.height - cancelSliderPos.height;
			
			//if the width is big enough
			if(position.x + GUI_TITLE_WIDTH < Screen.width){
				posTmp = titlePos.x + titlePos.width;
				cancelSliderPos.x = posTmp;
				posTmp = posTmp;
				lengthTitlePos.x = posTmp;
				posTmp = posTmp;
				lengthPos.x = posTmp;
				posTmp = posTmp;
				rangeTitlePos.x = posTmp;
				posTmp = posTmp;
				rangePos.x = posTmp;
				zeroPos.x = posTmp;		
			}else{
				posTmp = titlePos.x - titlePos.width;
				cancelSliderPos.x = posTmp;
				posTmp = posTmp;
				lengthTitlePos.x = posTmp;
				posTmp = posTmp;
				lengthPos.x = posTmp;
				posTmp = posTmp;
				rangeTitlePos.x = posTmp;
				posTmp = posTmp;
				rangePos.x = posTmp;
				zeroPos.x = posTmp;
			}	
			
		}

	}
	
	public void setLength (float newLength){
		// Each setter reruns resetPos, which rebuilds every rectangle and reapplies the
		// screen-size cap.
		this.length = newLength;
		resetPos();
	}
	public void setPosition (Vector2 newPosition){
		this.position = newPosition;
		resetPos();
	}
	public void setType (bool newType){
		type = newType;
		resetPos();
	}
	
	
	//OnGUI function
	public float onGUI (float newValue) {
		value = newValue;
		float parsed;
		//if current slider is on showing
		if(sliderFlag){
			//Title button
			if(GUI.Button(titlePos,title)){
				// The title toggles the options row only while the slider is expanded.
				optionFlag = !optionFlag;
			}
			//Real Slider
			if(type == GUI_TYPE_HORIZONTAL){
				// Bounds are symmetric: a range of 2 allows -2 to 2.
				value = GUI.HorizontalSlider(sliderPos,value,-range,range);
			}else{
				value = GUI.VerticalSlider(sliderPos,value,-range,range);
			}
			//Info of current state
			if(float.TryParse(GUI.TextField(textPos,value.ToString()), out parsed)){
				value = parsed;
			}
			if(optionFlag){
				//Value clear
				if(GUI.Button(zeroPos,"clear")){
					value = 0;
				}
				//Range config
				GUI.Label(rangeTitlePos, "range", fontStyle);
				if(float.TryParse(GUI.TextField(rangePos,range.ToString()), out parsed)){
					range = parsed;
				}
				//Length config
				GUI.Label(lengthTitlePos, "length",fontStyle);
				if(float.TryParse(GUI.TextField(lengthPos,tmpLength.ToString()), out parsed)){
					tmpLength = parsed;
				}
				//Do the config if state changes much
				if(Mathf.Abs(tmpLength- length) > 10){
					length = tmpLength;
					//Resize	
					resetPos();
				}
				//if not in edit state
				if(GUI.Button(cancelSliderPos,"hide")){
					// Hiding collapses to the title button; optionFlag stays set, so the options
					// reappear when the slider is expanded again.
					sliderFlag = false;
				}
			}
		}else{//slider hided
			//title button to show slider
			if(GUI.Button(switchPos,title)){
				sliderFlag = true;
			}
		}
		return value;
	}
}
