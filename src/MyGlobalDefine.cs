/*
 * Ratio of the real screen to the reference size, set by init; a 960 by 1600 screen gives 2, 2.
 */
using UnityEngine;

public class MyGlobalDefine
{
	//手机坐标系(宽：480 高：800)
	public const float STANDARD_SCREEN_WIDTH = 480f;
	public const float STANDARD_SCREEN_HEIGHT = 800f;
	
	public static Vector2 screenScale;

	public static void init()
	{
		screenScale.x = Screen.width/STANDARD_SCREEN_WIDTH;
		screenScale.y = Screen.height/STANDARD_SCREEN_HEIGHT;
	}
	
}
