/*
 * Base for clan seek windows; CalcStatus sets the Button2 tip to the entry count of global clan
 * dictionary 5, or to a blank when that dictionary is empty or missing.
 */
using System.Collections.Generic;
using UnityEngine;


public class ClanWndSeek : ClanWndBase
{
	protected int nEntry;
	protected List<Unit> listEntry = new List<Unit>();
	void Start()
	{
	}
	
	void Update()
	{
	}

	protected void CalcStatus()
	{
		ButtonWnd btnWnd = cachedTransform.Find("ClanFrame/Button2").GetComponent<ButtonWnd>();
		XMap<long, System.ValueType> dictMember = ClanData.GlobalData.GetDict(5);
		int count = dictMember != null ? dictMember.Count : 0;
		btnWnd.Tip = (count == 0) ? " " : count.ToString();
	}
}
