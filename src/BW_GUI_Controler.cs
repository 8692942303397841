using UnityEngine;

public class BW_GUI_Controler : MonoBehaviour {
	/// <summary>
	/// Static, so the debug state is shared by every instance.
	/// </summary>
	private static bool debugFlag;

	private static BW_Slider SLD_Time_Scale;
	// Use this for initialization
	void Awake () {
		SLD_Time_Scale = new BW_Slider();
		// Horizontal slider at the top-left, 240 px long, range -2 to 2 for the time scale.
		SLD_Time_Scale.init(0, 0, BW_Slider.GUI_TYPE_HORIZONTAL, 240 , 2 , "Scale");
		
	}
	void Start () {
		debugFlag = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}

	void OnGUI () {
		//if debug button pressed
		if(GUI.Button(new Rect(0, Screen.height-100, 100, 100), debugFlag.ToString())){
			debugFlag = ! debugFlag;
		}
		//if in debug state
		if(debugFlag){ 
			 //Time Slider
			Time.timeScale = SLD_Time_Scale.onGUI(Time.timeScale);
		}
	}

}
