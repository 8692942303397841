/*
 * Draws a number as a row of new child objects under parent, each holding a GUITexture for one
 * character. The string can first get thousands commas. An offset from the alignment shifts every
 * character's slot index. Each character's rectangle is placed by slot, then scaled by
 * globalScale. Nothing here destroys children left by earlier calls.
 */
using UnityEngine;

/// <summary>
/// 工具方法类
/// </summary>
public class UIUtil {
	
	public enum NumberAlignment{
		Left = 0,
		Middle = 1,
		Right = 2
	}
	
	/// <summary>
	/// 将一个数字转化为图片形式的显示 int
	/// </summary>
	public static void numConvertToTextureShow(GameObject parent, int num, Texture[] textures, Rect startPixelInset,
		float space, Vector2 globalScale, bool isAddComma, NumberAlignment align, int z_layer)
	{
		numConvertToTextureShow(parent, num.ToString(), textures, startPixelInset, space, globalScale, isAddComma, align, z_layer);
	}
	
	/// <summary>
	/// 将一个数字转化为图片形式的显示 string
	/// </summary>
	public static void numConvertToTextureShow(GameObject parent, string strNum, Texture[] textures, Rect startPixelInset,
		float space, Vector2 globalScale, bool isAddComma, NumberAlignment align, int z_layer)
	{
		if (isAddComma)
		{
			strNum = addCommaToString( strNum );
		}
		
		// left align
		int xNumOffset = 0;
		if (align == NumberAlignment.Left)
		{
			xNumOffset = 0;
		}
		else if (align == NumberAlignment.Middle)
		{
			// For example, length 5 gives offset -2, so the slots run from -2 to 2; Right with
			// length 4 gives slots -3 to 0, ending at the start rectangle.
			xNumOffset = - (strNum.Length>>1);
		}
		else
		{
			xNumOffset = 1 - strNum.Length;
		}
		
		Rect curPixelInset = startPixelInset;
		for (int i = 0; i < strNum.Length; i++)
		{
			curPixelInset = getIndexPixelInset(startPixelInset, i + xNumOffset, space);
			
			GameObject cur = new GameObject("num" + strNum[i].ToString());
			cur.transform.parent = parent.transform;
			cur.AddComponent<GUITexture>();
			if (strNum[i] == ',')
			{
				// textures holds digits at 0 to 9, comma at 10, slash at 11 and plus at 12; any
				// other non-digit character makes int.Parse throw.
				cur.guiTexture.texture = textures[10];
			}
			else if (strNum[i] == '/')
			{
				cur.guiTexture.texture = textures[11];
			}
			else if (strNum[i] == '+')
			{
				cur.guiTexture.texture = textures[12];
			}
			else
			{
				cur.guiTexture.texture = textures[int.Parse( strNum[i].ToString() )];
			}

			cur.transform.localPosition = new Vector3(0, 0, z_layer);
			
			// With x and y scale zero, the GUITexture's size and position come only from
			// pixelInset; z_layer above sets the draw order.
			cur.transform.localScale = new Vector3(0,0,1);
			
			curPixelInset = getScaledPixelInset(curPixelInset, globalScale);
			
			cur.guiTexture.pixelInset = curPixelInset;
		}
	}
	
	/// <summary>
	/// 获取缩放后的pixelInset
	/// </summary>
	/// <param name="pixelInset"></param>
	/// <returns></returns>
	private static Rect getScaledPixelInset(Rect pixelInset, Vector2 globalScale)
	{
		// Position and size are both scaled, so spacing grows along with the glyphs.
		pixelInset.x *= globalScale.x;
		pixelInset.y *= globalScale.y;
		
		pixelInset.width *= globalScale.x;
		pixelInset.height *= globalScale.y;
		
		return pixelInset;
	}
	
	private static Rect getIndexPixelInset(Rect start, int index, float space)
	{
		// For example, width 20, space 2 and index 3 shift x by 66.
		start.x += start.width * index + space * index;
		return start;
	}
	
	private static string addCommaToString(string source)
	{
		
		string reversed = string.Empty;
		int j = 0;

		// Walks from the right and adds a comma after every third character unless it is at the
		// start or would come right after a leading '+'; for example, "1234567" becomes
		// "1,234,567" and "+123" stays "+123".
		for (int i = source.Length - 1; i >= 0; i--)
		{
			j ++;
			reversed += source[i];
			if (j == 3)
			{
				j = 0;
				if (i-1 >= 0 && source[i-1] != '+')
				{
					reversed += ',';
				}
			}
		}
		
		string result = string.Empty;
		for (int k = reversed.Length-1; k >= 0; k--)
		{
			result += reversed[k];
		}
		
		return result;
	}
}
