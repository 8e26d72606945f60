/*
 * Spins m_target about z and stops inside the angle window of the prize that StartRun chose. Each
 * frame Update lowers m_fCurSpeed by m_fCurDecrease. Below m_fDecreaseSpeed, the deceleration
 * drops to 10 and the wheel keeps at least m_fMinSpeed until its angle enters the window. The end
 * callback then runs, and the prize lamp switches from Shining to BigSmall.
 */
using UnityEngine;

public class TurntableMain : MonoBehaviour {
    /// <summary>
    /// 转盘的奖品数量：自定8件
    /// </summary>
    public const int m_iItemCount = 8;
    public float m_fMaxSpeed = 540;//最大的转动速度
    public float m_fMinStartSpeed = 360;//开始时的最小速度
    public float m_fDecreaseSpeed = 180;//开始减速的速度

    public float m_fMinSpeed = 30;//转盘结束时的最小的速度
    public float m_fDecrease = 30.0f;//转盘转动的加速度

    public Transform m_target;
    public TurntableLight[] m_spLights;//各个灯光的引用

    int m_iEndIndex = 0;
    float m_fCurDecrease = 0;
    float m_fCurSpeed = 0;
    float m_fEndRotation = 0;
    float m_fStartRotation = 0;
    bool m_bStart = false;

    TurntableEndFun m_endFun;
	// Use this for initialization
	void Start () {
        foreach (TurntableLight light in m_spLights)
        {
            light.Shining(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (m_bStart)
        {
            m_fCurSpeed -= Time.deltaTime * m_fCurDecrease;
            if (m_fCurSpeed > m_fMaxSpeed)
            {
                m_target.Rotate(Vector3.forward * Time.deltaTime * m_fMaxSpeed);//保持不变的速度
            }
            else if (m_fCurSpeed < m_fDecreaseSpeed)
            {//开始匀速转
                // The angle is truncated to an integer before the window test.
                int iAngle = (int)m_target.localRotation.eulerAngles.z;
                m_fCurDecrease = 10;
                if (iAngle > m_fStartRotation && iAngle < m_fEndRotation)//转到了目的地
                {
                    m_bStart = false;
                    if (m_endFun != null)
                    {
                        m_endFun();
                    }
                    SetLight(true);
                }
                else
                {
                    if (m_fCurSpeed < m_fMinSpeed)
                    {
                        m_fCurSpeed = m_fMinSpeed;
                    }
                    // Clamping to m_fMinSpeed keeps the wheel moving until the window is reached,
                    // however long that takes.
                    m_target.Rotate(Vector3.forward * Time.deltaTime * m_fCurSpeed);//保持不变的速度
                }
            }
            else
            {
                m_target.Rotate(Vector3.forward * Time.deltaTime * m_fCurSpeed);//保持不变的速度
            }
        }
    }
    /// <summary>
    /// Indices past the last prize are rejected; m_iEndIndex * 2 also indexes m_spLights, so that
    /// array needs two lamps per prize.
    /// </summary>
    public void StartRun(int iIndex,float fStartSpeed, TurntableEndFun fun = null)
    {
        if (iIndex >= m_iItemCount)
        {
            Debug.LogError("error index = " + iIndex);
            return;
        }
        SetLight(false);
        m_fCurSpeed = fStartSpeed;
        if (m_fCurSpeed > m_fMaxSpeed)
        {
            m_fCurSpeed = m_fMaxSpeed;
        }
        m_fCurDecrease = m_fDecrease;
        m_iEndIndex = iIndex;
        // With 8 items each prize spans 45 degrees. iRotate / 4 is integer 11.
        int iRotate = 360 / m_iItemCount;
        // Worked example for index 2: start = (90 - 11 + 360) % 360 = 79 and end = 79 + 45 - 11 =
        // 113. The wheel therefore stops once the integer angle is from 80 to 112.
        m_fStartRotation = (iRotate * iIndex - iRotate / 4 + 360)%360;
        m_fEndRotation = m_fStartRotation + iRotate - iRotate / 4;
        m_endFun = fun;
        m_bStart = true;
    }

    public bool IsRuning()
    {
        return m_bStart;
    }

    void SetLight(bool bActive)
    {
        // The lamp used is always m_spLights[m_iEndIndex * 2], so it belongs to the last chosen
        // prize.
        if (bActive)//结束sheding
        {
            m_spLights[m_iEndIndex * 2].Shining(false);
            m_spLights[m_iEndIndex * 2].BigSmall(true);
        }
        else//开始前的那灯光
        {
            m_spLights[m_iEndIndex * 2].BigSmall(false);
            m_spLights[m_iEndIndex * 2].Shining(true);
        }
    }
}
