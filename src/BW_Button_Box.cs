/*
 * Draws a row-by-column grid of immediate-mode GUI buttons, each labelled with its index. It
 * returns the index of the button clicked in this GUI pass, or -1 if none was.
 */
using UnityEngine;

public class BW_Button_Box {
	public static int NULL_BUTTON_CLICK = -1;
	public Vector2 position;
	public int posX,poxY,width,height,col,row;
	private int singleWidth;
	private int singleHeight;
	
	public void init (int initPosX, int initPosY, int initWidth, int initHeight, int initCol, int initRow){
		position.x = initPosX;
		position.y = initPosY;
		width = initWidth;
		height = initHeight;
		col = initCol;
		row = initRow;
		// Integer division: a width of 100 over 3 columns gives 33-pixel cells and leaves one
		// pixel unused. A column or row count of zero throws.
		singleWidth = width / col;
		singleHeight = height / row;
	}
	public int OnGUI (bool enable){
		for(int i = 0; i < row; i++){
			for(int j = 0; j < col; j++){
				if(GUI.Button(new Rect(position.x + j*singleWidth, 
				                       position.y + i*singleHeight ,singleWidth, singleHeight), 
				              (i * col + j).ToString())){
					// The index is row-major: with 3 columns, row 1 column 2 returns 5.
					return i * col + j;
				}
			}
		}
		return NULL_BUTTON_CLICK;
	}
}
