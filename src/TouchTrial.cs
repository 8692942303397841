/*
 * Draws a fading trail behind the mouse or touch: screen positions are stored with a lifetime of
 * trailLastTime seconds, aged on each onUpdate call and dropped once under 0.01. Update is empty,
 * so onUpdate must be called elsewhere each frame. Points are added only in the flick state (while
 * TouchArea.isFlick) or the move state, then mapped to world space for the LineRenderer.
 */
using UnityEngine;
using System.Collections.Generic;


public class TouchTrial : MonoBehaviour {
	LineRenderer lineRenderer = null;
	public float trailLastTime = 0.2f;

	/// <summary>
	/// Parallel to remainTimeList: index i in each list refers to the same point, so both must
	/// always be added to and removed from together.
	/// </summary>
	private List<Vector3> 	trailList = new List<Vector3>();
	private List<float>  	remainTimeList = new List<float>();

	void Start() {
		lineRenderer = this.gameObject.GetComponent<LineRenderer>();
		if (null==lineRenderer)
		{
			lineRenderer = this.gameObject.GetComponentInChildren<LineRenderer>();
		}
	}

	void Update () {
		
	}
	public void onUpdate () {

		for (int i=0; i < trailList.Count; i++) {
			remainTimeList[i] -= Time.deltaTime;
			if (remainTimeList[i]<0.01f)
			{
				remainTimeList.RemoveAt(i);
				trailList.RemoveAt(i);
				// Step back so that the element shifted into slot i is also checked.
				i--;
			}
		}
		switch (PlayState.getState()) {
		case  PlayState.State.PLAY_FLICK:
			if (TouchArea.isFlick())
			{
				addTouchPoint();
			}
			break;
		case  PlayState.State.PLAY_MOVE:
			addTouchPoint();
			break;
		default:
			break;
		}

		lineRenderer.SetVertexCount (trailList.Count);

		for (int i=0; i < trailList.Count; i++) {
			// A z of 0.2 places each point 0.2 units in front of the main camera.
			lineRenderer.SetPosition(i,Camera.mainCamera.ScreenToWorldPoint( new Vector3(trailList[i].x,trailList[i].y,0.2f) ) );
		}
	}
	void addTouchPoint() {
		// Windows records while the left button is held, Android records only while the first
		// touch is moving, and other platforms add nothing.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			if (Input.GetMouseButton(0)&&InputState.isAcceptInput)
			{
				trailList.Add(Input.mousePosition);
				remainTimeList.Add(trailLastTime);
			}
		}
		else if(Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved&&InputState.isAcceptInput)
			{
				trailList.Add(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0.0f));
				remainTimeList.Add(trailLastTime);
			}
		}
	}
}
