/*
 * Wraps a GUITexture GameObject as a touch button. Each call takes one touch and moves the pressed
 * flag through press, click and back-to-normal transitions, judged by whether the touch lies
 * inside the texture's screen rect.
 */
using UnityEngine;

public class BW_Button {
	public GameObject button;
	public bool pressed;
	public BW_Button (GameObject initButton){
		button = initButton;
	}
	//Slide behaviour
	public bool press () {
		return false;
	}
	public bool normal () {
		return false;
	}
	public bool click () {
		return false;
	}
	public bool moveIn () {
		return false;
	}
	public bool moveOut () {
		return false;
	}

	//Button behaviour
	public void buttonBehaviour (Touch touch) {
		//in change button's area
		if(inArea (touch , button)) {
			// A touch that begins in the area or slides into it presses once. Ending inside while
			// pressed counts as a click. Stationary and Canceled phases change nothing.
			switch(touch.phase) {
			case TouchPhase.Began:
				if(!pressed){
					press();
					pressed = true;
				}
				break;
			case TouchPhase.Moved:
				if(!pressed){
					press();
					pressed = true;
				}
				break;
			case TouchPhase.Ended:
				if(pressed){
					click();
					pressed = false;
				}
				break;
			}
			//out change button's area
		}else{
			// Any touch outside the rect while pressed resets to normal, so dragging off and
			// lifting never produces a click.
			if(pressed == true){
				normal();
				pressed = false;
			}
		}
	}
	//Judge
	private bool inArea (Touch touch, GameObject mArea){
		// The bounds are strict, so a touch exactly on an edge counts as outside.
		return touch.position.x > mArea.guiTexture.GetScreenRect().xMin
			&& touch.position.x < mArea.guiTexture.GetScreenRect().xMax
			&& touch.position.y > mArea.guiTexture.GetScreenRect().yMin
			&& touch.position.y < mArea.guiTexture.GetScreenRect().yMax ;
	}
}
