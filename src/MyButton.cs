/*
 * Implements a press-and-release button on a GUITexture. It swaps between a normal and an
 * activated texture and inset, and sets the public isClick flag when a press that began on the
 * button ends over it. The flag is never cleared here, so whoever polls it must reset it, as
 * UIPause does. init captures the insets lazily and only once, so show and setEnable can run
 * before Start. Input is read only on Android, using the first touch, and on Windows, using the
 * left mouse button.
 */
using UnityEngine;

public class MyButton : MonoBehaviour {
	
	public Texture normalTexture;
	public Texture activatedTexture;
	/// <summary>
	/// Vertical shift in pixels, added to the inset y for the pressed and disabled look.
	/// </summary>
	public float offset;
	
	/// <summary>
	/// Becomes true on a completed click and stays true until some other code sets it back to
	/// false.
	/// </summary>
	public bool isClick;
	bool isEnable = true;
	
	Rect normalPixelInset;
	Rect activatedPixelInset;
	
	bool isInit;
	/// <summary>
	/// True while a press that began over the button is still held.
	/// </summary>
	public bool isTouchEnter;
	
	// Use this for initialization
	void Start () {
		init();
	}
	
	void init()
	{
		// Only the first call records the insets; later calls return at once.
		if(isInit)
			return;
		if(guiTexture)
		{
			guiTexture.texture = normalTexture;
			// The inset is captured at the first init call, so any later change to it is replaced
			// by the next state switch.
			normalPixelInset = guiTexture.pixelInset;
			// Example: a normal inset y of 100 with an offset of -4 gives an activated y of 96.
			activatedPixelInset = new Rect(normalPixelInset.x, normalPixelInset.y + offset, normalPixelInset.width, normalPixelInset.height);
		}
		else
			Debug.LogError("you should add a GUITexture component to this object:" + this.gameObject.name);
		
		isInit = true;
		
	}

 	public void show()
	{
		this.enabled = true;
		if(guiTexture)
		{
			guiTexture.enabled = true;
		}
		init();	
	}
	
	public void hide()
	{
		this.enabled = false;
		if(guiTexture)
		{
			guiTexture.enabled = false;
		}
	}
	
	/// <summary>
	/// Disabled buttons show the pressed texture and inset and ignore input. The insets are
	/// recorded first, in case Start has not run yet.
	/// </summary>
	public void setEnable(bool enable)
	{
		init();
		// Acts only on a real change, so repeated calls with the same value leave the look alone.
		if(this.isEnable != enable)
		{
			isEnable = enable;	
			if(isEnable)
			{
				guiTexture.texture = normalTexture;
				guiTexture.pixelInset = normalPixelInset;
			}
			else
			{
				guiTexture.texture = activatedTexture;
				guiTexture.pixelInset = activatedPixelInset;
			}
		}
		
	}
	// Update is called once per frame
	void Update () {
		// A disabled button ignores all input and keeps the activated look.
		if(!isEnable)
		{
			return ;
		}
		
		if(RuntimePlatform.Android == Application.platform)
		{
			if(Input.touchCount > 0)
			{
				// Only touch 0 is examined; a press counts only if it begins inside the texture.
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(guiTexture.HitTest(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0)))
					{
						guiTexture.texture = activatedTexture;
						guiTexture.pixelInset = activatedPixelInset;
						isTouchEnter = true;
						AudioController.playSound(AUDIO_NAME.ButtonPress);
					}
				}
				
				// Sliding off restores the normal look, and sliding back shows the pressed look
				// and replays the sound. isTouchEnter stays set, so returning still allows a
				// click.
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(isTouchEnter)
					{
						if(guiTexture.HitTest(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0)))
						{
							if(guiTexture.texture != activatedTexture)
							{
								guiTexture.texture = activatedTexture;
								guiTexture.pixelInset = activatedPixelInset;
								AudioController.playSound(AUDIO_NAME.ButtonPress);
							}
						}
						else
						{
							if(guiTexture.texture != normalTexture)
							{
								guiTexture.texture = normalTexture;
								guiTexture.pixelInset = normalPixelInset;
							}
						}
					}
					else
					{
						if(guiTexture.texture != normalTexture)
						{
							guiTexture.texture = normalTexture;
							guiTexture.pixelInset = normalPixelInset;
						}
					}
					
				}
				// A click needs both a press that began on the button and a release over it.
				// isTouchEnter is cleared in every case.
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(isTouchEnter)
					{
						if(guiTexture.HitTest(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0)))
						{
							isClick = true;
							guiTexture.texture = normalTexture;
							guiTexture.pixelInset = normalPixelInset;
						}
						
					}
					isTouchEnter = false;
				}
			}
			
		}
		else if(RuntimePlatform.WindowsPlayer == Application.platform || RuntimePlatform.WindowsEditor == Application.platform)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{
					guiTexture.texture = activatedTexture;
					isTouchEnter = true;
					guiTexture.pixelInset = activatedPixelInset;
					AudioController.playSound(AUDIO_NAME.ButtonPress);
				}
			}
			
			// GetMouseButton is also true in the frame the button goes down. By then the press
			// above has already set the activated texture, so nothing changes in that frame.
			if(Input.GetMouseButton(0))
			{
				if(isTouchEnter && guiTexture.HitTest(Input.mousePosition))
				{
					if(guiTexture.texture != activatedTexture)
					{
						guiTexture.texture = activatedTexture;
						guiTexture.pixelInset = activatedPixelInset;
						AudioController.playSound(AUDIO_NAME.ButtonPress);
					}
				}
				else
				{
					if(guiTexture.texture != normalTexture)
					{
						guiTexture.texture = normalTexture;
						guiTexture.pixelInset = normalPixelInset;
					}
				}
			}
		
			// Mirrors the touch release: the click counts only if the press began here and the
			// release is over the button.
			if(Input.GetMouseButtonUp(0))
			{
				if(isTouchEnter && guiTexture.HitTest(Input.mousePosition))
				{
					isClick = true;
					guiTexture.texture = normalTexture;
					guiTexture.pixelInset = normalPixelInset;
					
				}
				isTouchEnter = false;
			}
		}
	}
}
