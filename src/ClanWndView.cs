/*
 * Base for clan views bound to the player's clan: it caches ClanData.MyData lazily, reports
 * whether the player leads the clan, and sets the Button3 tip from the count of dictionary 9.
 */
using UnityEngine;

public class ClanWndView : ClanWndBase
{
	private ClanData mClan;
	public ClanData CurrentClan
	{
		// Fills mClan from ClanData.MyData on first access and returns the cached value
		// afterwards.
		get { return mClan == null ? mClan = ClanData.MyData : mClan; }
	}
	public bool IsClanLeader
	{
		get { return CurrentClan.IsClanLeader( PlayerInfo.m_dwGameID); }
	}

	void Start()
	{
	}
	
	void Update()
	{
	}
	protected void CalcStatus()
	{
		ButtonWnd btnWnd = cachedTransform.Find("ClanViewFrame/Button3").GetComponent<ButtonWnd>();
		XMap<long, System.ValueType> dictMember = CurrentClan.GetDict(9);
		int count = dictMember != null ? dictMember.Count : 0;
		btnWnd.Tip = (count == 0) ? " " : count.ToString();
	}
}
