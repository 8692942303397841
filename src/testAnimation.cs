/*
 * On start, builds a clip that animates the GUITexture pixel-inset width from 0 to the
 * unlock-progress width over one second, adds it as "testCurve" and plays it; play does nothing.
 */
using UnityEngine;

public class testAnimation : MonoBehaviour {
	

	public const float animationStep = 0.05f;
	public AnimationClip clip;
	public AnimationCurve curve = new AnimationCurve(new Keyframe(0,0),new Keyframe (1,1));
	private bool animationing;
	private float startPos;
	private float endPos;
	
	private float tmpStep;
	private const float EXP_BAR_STANDART_WIDHT = 119; 
	
	public void play(float start,float end){
		
	}
	
	void Start () {
		
		
		AnimationCurve curve =new AnimationCurve();
		
		clip = new AnimationClip();
		
		// Same formula as the exp bar: 60 of 240 points at scale 1 gives 0.25 × 119 = 29.75.
		float end = ((float)GameData.curUnlockScore)
            / GameData.curUnlockScoreTotal 
            * (GlobalDefine.SCREEN_SCALE_WIDTH) * EXP_BAR_STANDART_WIDHT;
		curve.AddKey(0,0);
		curve.AddKey(1, end);
		clip.SetCurve(string.Empty, typeof(GUITexture), "m_PixelInset.width",curve);
		animation.AddClip(clip,"testCurve");
		
		animation.Play("testCurve");
	}
	
	// Update is called once per frame
	void Update () {

	}
}
