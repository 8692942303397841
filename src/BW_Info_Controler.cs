using UnityEngine;

/// <summary>
/// Static registry of info panels. display routes strings to the printer panels.
/// </summary>
public class BW_Info_Controler : MonoBehaviour {
	public const string INFO_CONTROLER_NAME = "BW_Info_Controler";
	private static int infosCapacity = 16 ;
	private static int infosTail;
	private static BW_Infomations[] infos;


	void Awake (){
	    // Panels register from their Start. This Awake must have run by then, or addListener finds
	    // no array.
	    infos = new BW_Infomations[infosCapacity];
	    infosTail = 0;
		name = INFO_CONTROLER_NAME;
	}
	public static void addListener (BW_Infomations newInfo){
		if(infosTail >= infosCapacity){
			// Grow by doubling when full, for example 16 to 32, keeping order.
			infosCapacity *= 2;
			BW_Infomations[] newInfos = new BW_Infomations[infosCapacity];
			for(int i = 0; i < infosTail; i++){
				newInfos[i] = infos[i];
			}
			infos = newInfos;
		}
		infos[infosTail ++] = newInfo;
	}
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	//Display the given string on each info printer
	public static void display (string str){
		for(int i = 0; i < infosTail; i++){
			// infoType is checked before the cast, so only printers get lines.
			if(infos[i].infoType == BW_INFO_TYPE.BW_INFO_PRINTER){
				((BW_Info_Printer)infos[i]).display(str);
			}
		}
	}
	//Display the given string on info printer of certain name
	public static void display (string name , string str){
		for(int i = 0; i < infosTail; i++){
			// Names are not unique, so every printer with a matching name receives the line.
			if(infos[i].infoType == BW_INFO_TYPE.BW_INFO_PRINTER && infos[i].infoName == name){
				((BW_Info_Printer)infos[i]).display(str);
			}
		}
	}
}
