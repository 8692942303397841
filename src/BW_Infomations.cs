/*
 * Base for debug info panels. It converts between a viewport position and a GUI pixel position. In
 * Start it takes its position from the transform, lets the subclass initialise, then registers the
 * panel.
 */
using UnityEngine;

public abstract class BW_Infomations : MonoBehaviour {
	public const int BW_INFO_COMMON_BUTTON_HEIGHT = 30;
	public const int BW_INFO_COMMON_BUTTON_WIDTH = 50;
	public string infoName;
	public string infoClass;
	public BW_INFO_TYPE infoType;
	public Vector2 position{ 
		get{
			return _position;
		}
		set {
			_position = value;
			// Viewport y counts from the bottom and GUI y from the top, so y is flipped: 0.25 on
			// an 800-pixel-high screen gives 600.
			_screenPosition.x = _position.x * Screen.width;
			_screenPosition.y = (1-_position.y) * Screen.height;
		}
	} 
	public virtual Vector2 screenPosition{
		get {
			return _screenPosition;
		}
		set {
			_screenPosition = value;
			_position.x = _screenPosition.x / Screen.width;
			_position.y = 1- _screenPosition.y /Screen.height;
		}
	}
	protected Vector2 _position;
	protected Vector2 _screenPosition;
	
	protected bool isPaused;

	protected bool isHided;
	protected abstract void init();
	protected abstract void addListener();
	public void pause (){
		// Toggles, so the same call pauses and resumes.
		isPaused = !isPaused;
	}
	public abstract void show();
	public abstract void hide();
	
	void Start() {
		infoType = BW_INFO_TYPE.BW_INFO;
		isPaused = isHided = false;
		position = new Vector2(transform.position.x,transform.position.y);
		// init runs before addListener, so the type and name the controller filters on are set
		// before registration. init also replaces the generic BW_INFO type assigned above.
		init();
		addListener();
	}
}
