using UnityEngine;

public class testAcc : MonoBehaviour {
	BW_Slider timeScaler = new BW_Slider();
	// Use this for initialization
	void Start () {
		// Slider values 50, 200, 400 and 0.2 are passed unexplained.
		timeScaler.init(50,200,BW_Slider.GUI_TYPE_HORIZONTAL,400,0.2f,"scaler");
	}

	// Update is called once per frame
	void Update () {
	}
}
