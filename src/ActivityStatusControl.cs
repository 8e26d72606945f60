/*
 * Tracks an activity's wait, open or closed status together with a countdown measured against real
 * time since startup.
 */
using UnityEngine;

/// <summary>
/// 活动状态控制功能模块
/// </summary>
public class ActivityStatusControl
{

	/// <summary>
	/// 取消活动提前的显示
	/// </summary>
	public const int END_TIME_FLAG = -1;

	private long     m_iSaveTime = 0;       //上一次设置的时间
	private long     m_iLeftTime = 0;       //记录的剩余时间
	private E_Status m_eStatus = E_Status.eClose;

	public enum E_Status { eWeit, eOpen, eClose}

    /// <summary>
    /// 获取状态
    /// </summary>
	public E_Status GetStatus()
	{
		return m_eStatus;
	}

    /// <summary>
    /// 获取剩余时间
    /// </summary>
	public long GetLeftTime()
	{
		// Whole seconds elapsed since SetStatus are subtracted; e.g. 100 left, set at 50 s and
		// read at 80 s, gives 70.
		return m_iLeftTime - ((long)Time.realtimeSinceStartup - m_iSaveTime);
	}

    /// <summary>
    /// 设置活动参数
    /// </summary>
	public void SetStatus(E_Status eStatus, long iLeftTime)
	{
		m_iSaveTime = (long)Time.realtimeSinceStartup;
		m_iLeftTime = iLeftTime;

		//取消提前显示即可以关闭就关闭也可以开启
		if (eStatus == E_Status.eClose && iLeftTime == END_TIME_FLAG) {
			m_eStatus = E_Status.eWeit;
		} else {
			m_eStatus = eStatus;
		}
	}

}
