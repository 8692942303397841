/*
 * Shows a camera viewport as a debug info panel. The viewport rect is kept inside the screen and
 * mirrored as a pixel position for GUI drawing. A GUIText title labels it and an "H" button
 * toggles it. It registers with BW_Info_Controler through the Start sequence inherited from
 * BW_Infomations.
 */
using UnityEngine;

public class BW_Info_Camera : BW_Infomations {
	private const float TITLE_HEIGHT = 0.05f;
	public GUIText title;
	public Rect CameraScreenRect;
	private Rect _cameraScreenRect;
	public Color backgroundColor;
	public Rect cameraScreenRect{
		get { 
			return this._cameraScreenRect;
		} 
		// Clamps the rect so it never runs past the right or top edge: x 0.7 with width 0.5
		// becomes width 0.3. The unclamped size is kept in screenOrgArea so a later move can
		// regrow it. The pixel y is flipped because viewport y counts from the bottom while GUI y
		// counts from the top.
		set { 
			this._cameraScreenRect = value;
			this._cameraScreenRect.width = 1-this._cameraScreenRect.x <
				this._cameraScreenRect.width ? 1-this._cameraScreenRect.x:
					this._cameraScreenRect.width;
			this._cameraScreenRect.height = 1-this._cameraScreenRect.y <
				this._cameraScreenRect.height ? 1-this._cameraScreenRect.y:
					this._cameraScreenRect.height;
			this.CameraScreenRect = this._cameraScreenRect;
			screenOrgArea.x = value.width;
			screenOrgArea.y = value.height;
			this._screenPosition.x = this._cameraScreenRect.x * Screen.width;
			this._screenPosition.y = (1-this._cameraScreenRect.y) * Screen.height;
		}
	}
	public override Vector2 screenPosition {
		get{ 
			return this._screenPosition;
		}
		// Rebuilds the viewport rect from a pixel position and reclamps the stored requested size
		// against the new edges.
		set {
			this._screenPosition = value;
			this._cameraScreenRect.x = this._screenPosition.x / Screen.width;
			this._cameraScreenRect.y = 1 - this._screenPosition.y / Screen.height;
			this._cameraScreenRect.width = 1-this._cameraScreenRect.x <
				this.screenOrgArea.x ? 1-this._cameraScreenRect.x:
					this.screenOrgArea.x;
			this._cameraScreenRect.height = 1-this._cameraScreenRect.y <
				this.screenOrgArea.y ? 1-this._cameraScreenRect.y:
					this.screenOrgArea.y;
		}
	}
	private Vector2 screenOrgArea;

	protected override void init (){
		infoType = BW_INFO_TYPE.BW_INFO_CAMERA;
		infoName = name;
		// Passing the inspector value through the property setter writes the clamped rect back to
		// CameraScreenRect before it is applied to the camera.
		cameraScreenRect = CameraScreenRect;
		camera.rect = cameraScreenRect;
		camera.ViewportToScreenPoint(new Vector3(cameraScreenRect.x,cameraScreenRect.y,0));
		camera.backgroundColor = backgroundColor;
		title.text = name;
		title.transform.rotation = Quaternion.identity;
		// The title sits TITLE_HEIGHT above the viewport's lower-left corner, in viewport
		// coordinates.
		title.transform.position = new Vector3(cameraScreenRect.x, cameraScreenRect.y+TITLE_HEIGHT,1);
		
	}
	protected override void addListener (){
		BW_Info_Controler.addListener(this);
	}
	public override void hide (){
		// Each call flips visibility, so calling hide again shows the camera.
		isHided = !isHided;
		camera.enabled = !isHided;
	}
	public override void show (){
		
	}
	public void OnGUI (){
		// The y expression is the viewport's top edge in GUI coordinates, so the button sits in
		// its top-left corner.
		if(GUI.Button(new Rect(screenPosition.x, 
		                       (1-this._cameraScreenRect.y-this._cameraScreenRect.height)*Screen.height, 
		                       BW_Infomations.BW_INFO_COMMON_BUTTON_WIDTH,BW_Infomations.BW_INFO_COMMON_BUTTON_HEIGHT),"H")){
			hide();
		}

	}	
}
