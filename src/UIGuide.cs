/*
 * Places a guide texture above a target in screen space. The position is computed in show only, so
 * it does not follow the target or camera afterward unless updatePosition is called again.
 */
using UnityEngine;

public class UIGuide : MonoBehaviour
{
	public const float flagHeight = 0.46f;
	public Transform target;
	public float pinxelYOffset = 6;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void show()
	{
		this.enabled = true;
		if (guiTexture)
		{
			guiTexture.enabled = true;
		}
		updatePosition();
	}

	public void hide()
	{
		this.enabled = false;
		if (guiTexture)
		{
			guiTexture.enabled = false;
		}
	}

	public void updatePosition()
	{
		Rect rect = this.guiTexture.pixelInset;

		Vector3 flagToSceen = Camera.mainCamera.WorldToScreenPoint(target.position + Vector3.up * flagHeight);
		// Centers the texture on the point above the target. Example: a screen x of 500 and a
		// width of 40 give an inset x of 480, with y raised by pinxelYOffset pixels.
		rect.x = flagToSceen.x - this.guiTexture.pixelInset.width / 2;
		rect.y = (flagToSceen.y) + pinxelYOffset;
		this.guiTexture.pixelInset = rect;
	}
}
