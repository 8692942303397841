/*
 * Multiplies the GUITexture's pixel-inset size by the global screen scale factors and moves its
 * offset to 0,0 when the object wakes.
 */
using UnityEngine;

public class BW_GUI_Scaler : MonoBehaviour {
	private float mWidth;
	private float mHeight;
	private float mWidthScale;
	private float mHeightScale;

	void Awake (){
		float width = this.guiTexture.pixelInset.width*GlobalDefine.SCREEN_SCALE_WIDTH;
		float height = this.guiTexture.pixelInset.height*GlobalDefine.SCREEN_SCALE_HEIGHT;
		this.guiTexture.pixelInset = new Rect (0,0,width,height);
	}
}
