using UnityEngine;

public class MapMove : MonoBehaviour {

	public static int guideSceneID = -1;		//引导箭头ID
	public ScreenAuto screenAuto;
	public float windowWidth;					//窗口宽度
	public float windowHeight;					//窗口高度
	public float mapWidth;						//地图宽度
	public float mapHeight;						//地图高度

	public Vector3 windowCenter = Vector3.zero;	//窗口中心
	private float m_fTime = 0;					//移动时间
	//边界值
	protected float limitLeft;
	protected float limitRight;
	protected float limitUp;
	protected float limitDown;
	private Vector3 m_AimPos = Vector3.zero;
	private Vector3 m_Speed = Vector3.zero;
	private Vector3 m_Accel = Vector3.zero;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The map moves with constant deceleration m_Accel until m_fTime runs out, and each step is
		// clamped to the map edges.
		if(m_fTime > 0)
		{
			m_fTime -= Time.deltaTime;
			m_Speed -= m_Accel*Time.deltaTime;
			Vector3 pos = transform.localPosition;
			pos.x += m_Speed.x*Time.deltaTime;
			pos.y += m_Speed.y*Time.deltaTime;

			transform.localPosition = LimitPostion(pos);
			screenAuto.MapPosChange(transform.localPosition);
		}
	}
	//移动边界检测
	public Vector3 LimitPostion(Vector3 pos)
	{
		// If the map is smaller than the window, left ends up greater than right, and the later
		// checks win.
		limitLeft = windowCenter.x -(mapWidth - windowWidth)/2;
		limitRight = windowCenter.x +(mapWidth - windowWidth)/2;
		limitDown = windowCenter.y -(mapHeight - windowHeight)/2;
		limitUp = windowCenter.y +(mapHeight - windowHeight)/2;

		if (pos.x < limitLeft)
						pos.x = limitLeft;
		if (pos.x > limitRight)
			pos.x = limitRight;
		if (pos.y < limitDown)
			pos.y = limitDown;
		if (pos.y > limitUp)
						pos.y = limitUp;

		return pos;
	}
	/// <summary>
	/// 设置移动ID
	/// </summary>
	/// <param name="ID">Identifier.</param>
	/// <param name="time">Time.</param>
	/// <param name="IsMove">If set to <c>true</c> is move.</param>
	public void SetAimSceneID(int ID, float time, bool IsMove)
	{
		m_AimPos = DuplicateScenario.EnemyMap.transform.FindChild(ID.ToString()).localPosition;
		
		// The stage's local x is mirrored around the panel's position plus its clip center, and y
		// is negated, so the map moves opposite to the stage.
		m_AimPos.x = screenAuto.panelMap.transform.localPosition.x +  screenAuto.panelMap.clipRange.x - m_AimPos.x;
		m_AimPos.y = -m_AimPos.y;
		m_AimPos = this.LimitPostion(m_AimPos);	
		if(!IsMove)
		{
			screenAuto.MapPosChange(m_AimPos);
			return;
		}
		m_fTime = time;
		// With a = 2d/t² and a starting speed of a·t, the speed reaches zero at time t after
		// covering d. For example, d = 100 and t = 1 give a = 200 and v0 = 200.
		Vector3 dis = m_AimPos - transform.localPosition;
		dis *= 2;
		float t2 = time*time;
		m_Accel = dis/t2;
		m_Speed = m_Accel*time;
	}

	public void SetAimSceneID(int ID)
	{
		SetAimSceneID(ID, 1f, true);
	}

	public static void SetTaskGuideSceneID(int ID)
	{
		guideSceneID = ID;
	}

	public void SetPosition(Vector3 pos)
	{
		screenAuto.MapPosChange(this.LimitPostion(pos));
	}
}
