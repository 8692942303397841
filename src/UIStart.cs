/*
 * show() and hide() switch this script and its GUITexture, if it has one, on or off together.
 */
using UnityEngine;

public class UIStart : MonoBehaviour {

	void Start () {	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	void Update () {
	}
	
	public void show()
	{
		enabled = true;
		if (guiTexture)
		{
			guiTexture.enabled = true;
		}
	}
	
	public void hide()
	{
		enabled = false;
		if (guiTexture)
		{
			guiTexture.enabled = false;
		}
	}

}
