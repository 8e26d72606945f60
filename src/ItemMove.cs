/*
 * Keeps a map covering the screen while it is dragged or pinch-zoomed. Start converts the screen
 * into UI-root units and derives the smallest allowed scale. OnDrag and OnScale move or scale the
 * map and then clamp it through LimitBoundary, using the zoomed map size. A SetPosition call made
 * before Start is applied raw and clamped once Start runs.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour {
	
	public float mapHeight;
	public float mapWidth;
	
	public Vector2 center=new Vector2(0,0);				//地图滑动中心位置
	protected float curMapHeight;
	protected float curMapWidth;

	public ItemMove.PositionType m_PositionType = ItemMove.PositionType.Middle;
	protected float scaleMin;
	protected float scaleMax;
	public float screenHeight = 0;							//显示屏幕大小
	public float screenWidth = 0;	
	protected float screenScale;
	private bool m_SetPosition = false;
	private bool m_bInit = false;

	protected float limitLeft;
	protected float limitRight;
	protected float limitUp;
	protected float limitDown;			

	// Use this for initialization
	void Start () {
		int manualHeight = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>().manualHeight;
		// Converts pixels to UI units. Example: a manualHeight of 640 on a 1280-pixel-high screen
		// gives 0.5, so a 720-pixel-wide screen becomes 360 units wide.
		screenScale = (float)manualHeight / (float)Screen.height;		//相对比例
		if(screenHeight == 0)									//根据情况截图背景大小
			screenHeight = manualHeight;
		if(screenWidth ==0)
			screenWidth = Screen.width* screenScale;

		curMapHeight = mapHeight;
		curMapWidth = mapWidth;
		scaleMax = 1;											//背景可放大倍数
		// The smallest scale is the one at which the map still fills the screen on both axes; for
		// a 2048x1536 map on a 1136x640 view it is max(0.417, 0.555) = 0.555.
		scaleMin = screenHeight/mapHeight;						//背景至少显示整个画面大小,图放不能小于这个长或宽的缩放
		float scaleX = screenWidth/mapWidth;
		if(scaleMin < scaleX)
			scaleMin = scaleX;

		// Clamps a position set through SetPosition before the sizes were known.
		if(m_SetPosition)
		{
			transform.localPosition = LimitBoundary(transform.localPosition);
		}
		this.m_SetPosition = false;
		this.m_bInit = true;
	}

	// Update is called once per frame
	void Update () {
		
	}


	void OnDrag(Vector2 delta)
	{
		delta.x *= 1;
		delta.y *= 1;
		Vector3 pos = transform.localPosition;
		pos.x += delta.x;
		pos.y += delta.y;
		pos = LimitBoundary(pos);
		transform.localPosition = pos;
	}

	void OnScale(Touch touch1, Touch touch2)
	{
		Vector2 currTouch1 = touch1.position + touch1.deltaPosition;
		Vector2 currTouch2 = touch2.position + touch2.deltaPosition;
		// These are squared distances: the touch positions advanced by deltaPosition, compared
		// with the raw positions.
		float currTDistance = Mathf.Pow((currTouch1.x - currTouch2.x),2) + Mathf.Pow((currTouch1.y - currTouch2.y),2);
		float oldTDistance = Mathf.Pow((touch1.position.x - touch2.position.x),2) + Mathf.Pow((touch1.position.y - touch2.position.y),2);

		Vector3 scal = transform.localScale;
		float scale = scal.x;
		// A change of more than 1 squared unit steps the scale by 0.02. Fingers moving closer
		// raise it and fingers moving apart lower it, and the result stays between scaleMin and 1.
		if(oldTDistance - currTDistance > 1)
		{
			scale += 0.02f;
		}else if(oldTDistance - currTDistance < -1)
		{
			scale -= 0.02f;
		}
		
		scale = LimitScale(scale);
		scal.x = scale;
		scal.y = scale;
		transform.localScale = scal;

		// The zoomed sizes feed LimitBoundary on this call and on later drags.
		curMapWidth = mapWidth*transform.localScale.x;
		curMapHeight = mapHeight*transform.localScale.y;

		transform.localPosition = LimitBoundary(transform.localPosition);
	}
	//移动边界检测
	public Vector3 LimitBoundary(Vector3 pos)
	{
		// The limits use the zoomed map size. When the map is smaller than the screen, it is locked
		// to center.
		limitRight = (curMapWidth-screenWidth)/2;
		if(limitRight <0)
			limitRight = 0;
		limitLeft = -limitRight;

		limitUp = (curMapHeight-screenHeight)/2;
		if(limitUp<0)
			limitUp =0;
		limitDown = -limitUp;

		//横向
		if(pos.x < (limitLeft + center.x))
			pos.x = limitLeft + center.x;
		if(pos.x > (limitRight + center.x))
			pos.x = limitRight + center.x;
		//纵向
		if(pos.y < (limitDown + center.y))
			pos.y = limitDown + center.y;
		if(pos.y > (limitUp + center.y))
			pos.y = limitUp +  center.y;

		return pos;
	}

	private float LimitScale(float scale)
	{
		if(scale < scaleMin)
			scale = scaleMin;
		if(scale >scaleMax)
			scale = scaleMax;
		return scale;
	}

	public void SetPosition(Vector3 pos)
	{
		// Before Start the zoomed sizes are unset, so the position is stored unclamped.
		if(m_bInit)
			transform.localPosition = LimitBoundary(pos);
		else
			transform.localPosition = pos;
		this.m_SetPosition = true;
	}

	public enum PositionType
	{
		Middle,
		Buttom_Left
	}
}
