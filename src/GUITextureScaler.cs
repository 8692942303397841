/*
 * Scales the attached GUITexture's inset once at Start: x and width are multiplied by the
 * horizontal screen scale, and y and height by the vertical one.
 */
using UnityEngine;

public class GUITextureScaler : MonoBehaviour
{
   //pixelInset applied to guiTexture based on screen resolution.
	void Start()
	{
		// Objects without a GUITexture are left unchanged.
		if(guiTexture)
		{
			float offsetX = this.guiTexture.pixelInset.x * MyGlobalDefine.screenScale.x;
			float offsetY = this.guiTexture.pixelInset.y * MyGlobalDefine.screenScale.y;
			float dimensionX = this.guiTexture.pixelInset.width * MyGlobalDefine.screenScale.x;
			float dimensionY = this.guiTexture.pixelInset.height * MyGlobalDefine.screenScale.y;
			this.guiTexture.pixelInset = new Rect(offsetX, offsetY, dimensionX, dimensionY);
		}
	}

}
