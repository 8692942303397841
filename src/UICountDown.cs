/*
 * Runs a Ready/Go countdown through the attached Animation. show starts it and hide stops it. The
 * private change methods swap the texture and scaled inset for each stage. endAnimation hides the
 * countdown and moves PlayState to PLAY_FLICK.
 */
using UnityEngine;

public class UICountDown : MonoBehaviour
{
	public Texture textureReady;
	public Texture textureGo;

// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void show()
	{
		this.enabled = true;
		this.animation.Play();
	}
	public void hide()
	{
		this.enabled = false;
		if(guiTexture)
		{
			guiTexture.enabled = false;
		}
		this.animation.Stop();
	}

	private void changeToReady()
	{
		this.guiTexture.enabled = true;
		this.guiTexture.texture = this.textureReady;
		// The inset is centered on the texture position. Example: with a width scale of 2, the box
		// spans x -284 with width 568.
		this.guiTexture.pixelInset = new UnityEngine.Rect(-142 * GlobalDefine.SCREEN_SCALE_WIDTH,
		                                                  -32 * GlobalDefine.SCREEN_SCALE_HEIGHT, 284 * GlobalDefine.SCREEN_SCALE_WIDTH,
		                                                  64 * GlobalDefine.SCREEN_SCALE_HEIGHT);
	}
	
	private void changeToGo()
	{
		this.guiTexture.enabled = true;
		this.guiTexture.texture = this.textureGo;
		this.guiTexture.pixelInset = new UnityEngine.Rect(-90 * GlobalDefine.SCREEN_SCALE_WIDTH,
		                                                  -50 * GlobalDefine.SCREEN_SCALE_HEIGHT, 180 * GlobalDefine.SCREEN_SCALE_WIDTH,
		                                                  100 * GlobalDefine.SCREEN_SCALE_HEIGHT);
	}
	private void endAnimation()
	{
		// Hiding comes before the state change, so the countdown is gone when flick play begins.
		this.hide();
		PlayState.setState(PlayState.State.PLAY_FLICK);
	}

}
