/*
 * Displays a number or numeric string as child texture objects, built by
 * UIUtil.numConvertToTextureShow from the digit textures and layout settings. Each show destroys
 * the previous children first. Start replaces globalScale with the current screen scale.
 */
using UnityEngine;

public class NumberTexture : MonoBehaviour
{
	public Texture[] numberTextures;
	public string showNum;
	public Rect pixelInset;
	public Vector2 globalScale;
	public float space;
	public bool isAddComma = true;
	public UIUtil.NumberAlignment align = UIUtil.NumberAlignment.Middle;
	public int z_layer = 1;

	void Start()
	{
		// Overwrites any inspector value; a show called before Start uses the old scale.
		globalScale = MyGlobalDefine.screenScale;
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void show(int num)
	{
		// Clears the digits from the previous show so they do not stack with the new ones.
		this.hide();
		this.showNum = num.ToString();
		UIUtil.numConvertToTextureShow(this.gameObject, this.showNum, this.numberTextures,
		                               this.pixelInset, this.space, this.globalScale, this.isAddComma, this.align, z_layer);
	}
	
	public void show(string strNum)
	{
		this.hide();
		this.showNum = strNum;
		UIUtil.numConvertToTextureShow(this.gameObject, this.showNum, this.numberTextures,
		                               this.pixelInset, this.space, this.globalScale, this.isAddComma, this.align, z_layer);
	}

	public void hide()
	{
		// Destroy takes effect at the end of the frame, so the child count stays fixed during the
		// loop and every child is visited.
		for (int i = 0; i < this.transform.GetChildCount(); i++)
		{
			GameObject.Destroy(this.transform.GetChild(i).gameObject);
		}
	}
}
