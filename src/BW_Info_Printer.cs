/*
 * Keeps the most recent messages in a fixed ring of strings and renders them, oldest first, under
 * the panel name in its GUIText. Pause, Clear and Hide buttons are drawn in a row just above its
 * screen position.
 */
using UnityEngine;

public class BW_Info_Printer : BW_Infomations {
	public int INFO_COUNT = 16;
	private int head, tail;
	private string[] infos;
	protected override void init (){
		infoType = BW_INFO_TYPE.BW_INFO_PRINTER;
		infoName = name;
		guiText.text = infoName;
		infos = new string[INFO_COUNT];
	}
	protected override void addListener (){
		BW_Info_Controler.addListener(this);
	}

	public void clear (){
		head = tail = 0;
	}
	public bool isEmpty(){
		return head == tail;
	}
	public bool isFull(){
		// One slot always stays free to tell full from empty, so at most INFO_COUNT-1 messages are
		// held.
		return (tail+1)%INFO_COUNT == head;
	}
	public void display(string str){
		infos[tail++] = str;
		if(tail >= INFO_COUNT){
			tail = 0;
		}
		// Reaching the head overwrites the oldest message. With 16 slots, the 16th display wraps
		// tail to 0, head moves to 1, and 15 messages remain.
		if(tail == head){
			head ++;
			head = head >= INFO_COUNT ? 0: head;
		}
		// While paused, messages are still stored, but the text is not refreshed until an unpaused
		// display or a Clear.
		if(!isPaused)
		show();
	}
	public void OnGUI (){
		//Pause
		if(GUI.Button(new Rect(screenPosition.x, 
		                       screenPosition.y - BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT,
		              BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH,BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT),"P")){
			pause();
		}
		//Clear
		if(GUI.Button(new Rect(screenPosition.x+BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH, screenPosition.y - BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT,
		                       BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH,BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT),"C")){
			clear();
			show();
		}
		//Hide
		if(GUI.Button(new Rect(screenPosition.x+BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH*2, screenPosition.y - BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT,
		                       BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH,BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT),"H")){
			hide();
		}
	}
	public override void show (){
		string str = infoName + "\n";
		int head_try = head;
		// Walks from head to tail modulo INFO_COUNT; an empty ring leaves only the name line.
		while(head_try != tail){
			str += infos[head_try] + "\n";
			head_try = (head_try + 1) % INFO_COUNT;
		}
		guiText.text = str;
	}
	public override void hide (){
		isHided = !isHided;
		guiText.enabled = !isHided;
	}
}
