/*
 * Records the path of the first touch as screen points and draws it as line segments after the
 * camera renders. The segments lie on a plane just beyond the near clip plane. Update feeds touch
 * positions into a 128-slot ring that skips points too close to the last one and drops the oldest
 * when full. OnPostRender maps each stored point onto the plane and joins neighbours with GL
 * lines.
 */
using UnityEngine;
public class BW_Info_Screen_Path : MonoBehaviour {
	public bool isInputing;
	public bool isDrawing;
	public Color lineColor = new Color(1,1,1,0.5f);
	
	private Vector3 drawPlaneBottomLeft;
	private Vector3 drawPlaneRight;
	private Vector3 drawPlaneUp;
	private float drawPlaneHeight;
	private float drawPlaneWidth ;
	private static float drawPlaneDistance;
	
	private ScreenPoints screenPoints = new ScreenPoints();
	private Material lineMaterial;
	void Start() {
		isDrawing = isInputing = true;
		initDrawPlane();
		screenPoints.init();
	}
	void Update() {
		
		if (isInputing && Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			// A new touch starts a fresh path; later phases keep appending to it.
			if(touch.phase == TouchPhase.Began){
				screenPoints.clear();
			}
			screenPoints.push(touch.position);
		}
	}
	public void initDrawPlane (){
		// Reads the attached camera, so the script must sit on a camera object. The plane lies one
		// unit past the near clip plane.
		drawPlaneDistance = camera.nearClipPlane + 1;
		// Plane height comes from the vertical field of view: 60 degrees at distance 1.3 gives
		// 2·tan30°·1.3 ≈ 1.50 units. Width scales by the screen aspect. The corner and axes are
		// taken from the transform at Start, so they match the camera pose at that moment.
		drawPlaneHeight = 2f * Mathf.Tan(camera.fieldOfView/2.0f * Mathf.Deg2Rad) * drawPlaneDistance;
		drawPlaneWidth = drawPlaneHeight * Screen.width /Screen.height;
		drawPlaneBottomLeft = transform.forward*drawPlaneDistance - transform.up*drawPlaneHeight/2-transform.right*drawPlaneWidth/2;
		drawPlaneBottomLeft += transform.position;
		drawPlaneRight = transform.right * drawPlaneWidth;
		drawPlaneUp = transform.up * drawPlaneHeight;
		
	}
	public Vector3 screenPointToWorld_CameraNearPlan(Vector2 screenPoint) {
		// A linear map: screen (0,0) lands on the bottom-left corner, and (Screen.width,
		// Screen.height) on the top-right.
		return drawPlaneBottomLeft + drawPlaneRight*screenPoint.x / Screen.width+drawPlaneUp*screenPoint.y/Screen.height;
	}
	private void CreateLineMaterial() {
		// Built on the first draw and reused afterward. The hide flags keep the material and its
		// shader out of the scene hierarchy and out of saving.
		if( !lineMaterial ) {
			lineMaterial = new Material( "Shader \"Lines/Colored Blended\" {" +
			                            "SubShader { Pass { " +
			                            " Blend SrcAlpha OneMinusSrcAlpha  " +
			                            "ZWrite Off Cull Off Fog { Mode Off } " +
			                            " BindChannels {" +
			                            " Bind \"vertex\", vertex Bind \"color\", color }" +
			                            "} } }" );
			lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
		}
	}

	void OnPostRender() {
		if(isDrawing && !screenPoints.isEmpty()){
			CreateLineMaterial();
			// set the current material
			lineMaterial.SetPass( 0 );
			GL.Begin( GL.LINES );
			GL. Color(lineColor);
			// Each segment joins a point to its successor, stopping when the successor is the
			// tail. So n points give n-1 lines, and a single point draws nothing.
			for (int i = screenPoints.head; screenPoints.next(i) != screenPoints.tail; i = screenPoints.next(i)) {
				GL.Vertex(screenPointToWorld_CameraNearPlan(screenPoints.points[i]));
				GL.Vertex(screenPointToWorld_CameraNearPlan(screenPoints.points[screenPoints.next(i)]));
			}
			GL.End();
		}
	}
	private class ScreenPoints {
		public const int POINTS_COUNT = 128;
		public Vector2[] points = new Vector2[POINTS_COUNT];
		/// <summary>
		/// Minimum pixel distance between stored points: after (100,100), the point (105,105) is
		/// about 7.1 away and is dropped.
		/// </summary>
		private const float MIN_POINTS_STEP = 10f;
		
		private int _head ;
		private int _tail ;
		
		public ScreenPoints (){
			
		}
		public int head {
			get { 
				return _head;
			}
		}
		public int tail {
			get { 
				return _tail;
			}
		}
		public void init (){
			clear();
		}
		public void clear(){
			_head = _tail = 0;
		}
		public bool isEmpty(){
			return _head == _tail;
		}
		public bool isFull(){
			return _head == next(_tail);
		}
		public int next(int num){
			return (num+1)%POINTS_COUNT;
		}
		public void push(Vector2 point){
			// The step is measured from the last stored point, the slot before the tail.
			if(!isEmpty() && Vector2.Distance(point,points[(_tail+POINTS_COUNT-1)%POINTS_COUNT]) < MIN_POINTS_STEP){
				return;
			}
			points[_tail] = point;
			_tail = next(_tail);
			// When the ring fills, the oldest point is discarded, leaving at most 127.
			if(_tail == _head){
				_head = next(_head);
			}
		}
	}
}
