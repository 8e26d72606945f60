/*
 * Destroys its own object when a click or touch lands outside a widget's bounds. Start measures
 * the bounds of aimTransform, or of this transform if none is set, and caches the current UI
 * camera. Update checks each new press against those bounds.
 */
using UnityEngine;

public class ExitCollider : MonoBehaviour {

	public Transform aimTransform;
	
	private float time =0;
	Bounds mBounds;
	Vector3 clickScreenPos;
	Camera mCamera;
	bool clickDown = false;
	
	// Use this for initialization
	void Start () {
		mBounds = NGUIMath.CalculateRelativeWidgetBounds(aimTransform == null ? transform : aimTransform);
		mCamera = UICamera.currentCamera;
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored until 0.2 s after the object starts.
		time +=Time.deltaTime;
		if(time < 0.2f)
			return;
		clickDown = false;
		if(Input.GetMouseButtonDown(0))
		{
			clickDown = true;
			clickScreenPos = Input.mousePosition;
		}
		// If both are present, a touch overrides the mouse position.
		if(Input.touchCount > 0)
		{
			clickDown = true;
			clickScreenPos = new Vector3(Input.touches[0].position.x,Input.touches[0].position.y,0);
		}
		if(clickDown)
		{
			Vector3 clickWorldPos = mCamera.ScreenToWorldPoint(clickScreenPos);
			// The point is moved into the parent's local space to match the localPosition used in
			// IsPointInBounds.
			Vector3 pos = transform.parent.InverseTransformPoint(clickWorldPos);
			if(!IsPointInBounds(mBounds,pos))
			{
				GameObject.Destroy(this.gameObject);
			}
		}
	}

	//检测点是不是在碰撞盒内
	bool IsPointInBounds (Bounds bounds, Vector3 pos)
	{
		// The bounds are offset by this object's local position, and the edges count as inside.
		float minx = transform.localPosition.x + bounds.center.x - bounds.size.x / 2;
		float maxx = transform.localPosition.x + bounds.center.x +  bounds.size.x / 2;
		float maxy = transform.localPosition.y + bounds.center.y + bounds.size.y / 2;
		float miny = transform.localPosition.y + bounds.center.y - bounds.size.y / 2;
		if(pos.x >= minx && pos.x <= maxx && pos.y >= miny && pos.y <= maxy)
			return true;
		return false;
	}
}
