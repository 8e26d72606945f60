/*
 * Drives the clan management view: it creates a dialog panel in front of the view, wires five
 * action buttons to handlers, and renders the member list. Each handler closes any float menu and
 * then opens a dialog or a confirmation box. UpdateDisplay(null) enables the buttons only for the
 * clan leader. UpdateDisplay with a member map loads the row prefab and then rebuilds the list.
 * InitDisplay uses cached member info when present and otherwise asks the server for the member
 * list. Member rows are pooled and reused across refreshes, and rows whose status check passes are
 * laid out above the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanViewManage : ClanWndView
{
	public UIImageButton btnInvite;
	public UIImageButton btnRecruit;
	public UIImageButton btnRequests;
	public UIImageButton btnAnnounce;
	public UIImageButton btnDismiss;

	/// <summary>
	/// Child panel that hosts every dialog opened from this view; UpdateDialog and CloseDialog look
	/// for a BaseDlg beneath it.
	/// </summary>
	UIPanel pnDlg;

	/// <summary>
	/// Pool of member rows reused by InitList; rows beyond the current member count are hidden and
	/// kept for later refreshes.
	/// </summary>
	List<ClanMemberDEntry> listEntry = new List<ClanMemberDEntry>();

	void Start()
	{
		pnDlg = NGUITools.AddChild<UIPanel>(gameObject);
		pnDlg.name = "pnDialog";
		// The -10 offset on z places opened dialogs in front of the list widgets.
		pnDlg.cachedTransform.localPosition	= new Vector3(0f, 0f, -10f);

		GlobalMethod.RegistObjectMessage(btnInvite.gameObject, gameObject, "OnButtonInvite");
		GlobalMethod.RegistObjectMessage(btnRecruit.gameObject, gameObject, "OnButtonRecruit");
		GlobalMethod.RegistObjectMessage(btnRequests.gameObject, gameObject, "OnButtonRequests");
		GlobalMethod.RegistObjectMessage(btnAnnounce.gameObject, gameObject, "OnButtonAnnounce");
		GlobalMethod.RegistObjectMessage(btnDismiss.gameObject, gameObject, "OnButtonDismiss");

		// A null argument only refreshes the tip count and the leader-gated buttons; the member
		// list is filled later through InitDisplay.
		UpdateDisplay(null);
	}
	
	void Update()
	{
	}

	void OnButtonInvite()
	{
		UIFloatMenu.Close();
		// Invites are allowed only while nMember is below iPeopleNum of the upgrade row for the
		// clan grade; e.g. a cap of 20 with 20 members shows the toast instead.
		CMD_G_FightTeamBase ftBase = CurrentClan.GetData<CMD_G_FightTeamBase>(2);
		G_FightTeamUpgrade ftUpgrade = FightTeamStructs.GetFightTeamUpgrade(ftBase.iGrade, 1);
		if(ftBase.nMember < ftUpgrade.iPeopleNum)
		{
			ClanDlgInvite.Show(pnDlg.gameObject);
		}
		else
		{
			// 你的战队已满员，不能邀请成员加入
			Toast.Show("你的战队已满员，不能邀请成员加入", null, "DynamicPrefabs/UIToast/Toast");
		}
	}

	void OnButtonRecruit()
	{
		UIFloatMenu.Close();
		CMD_G_FightTeamBase ftBase = CurrentClan.GetData<CMD_G_FightTeamBase>(2);
		G_FightTeamUpgrade ftUpgrade = FightTeamStructs.GetFightTeamUpgrade(ftBase.iGrade, 1);
		// Uses the same capacity test as OnButtonInvite, so a full clan cannot post recruiting
		// either.
		if(ftBase.nMember < ftUpgrade.iPeopleNum)
		{
			ClanDlgRecruit.Show(pnDlg.gameObject);
		}
		else
		{
			// 你的战队已满员，不能发布招募信息
			Toast.Show("你的战队已满员，不能发布招募信息", null, "DynamicPrefabs/UIToast/Toast");
		}
	}

	void OnButtonRequests()
	{
		UIFloatMenu.Close();
		ClanDlgRequest.Show(pnDlg.gameObject);
	}

	void OnButtonAnnounce()
	{
		UIFloatMenu.Close();
		ClanDlgAnnounce.Show(pnDlg.gameObject);
	}
	
	void OnButtonDismiss()
	{
		UIFloatMenu.Close();

		// The confirmation result goes to SendDismissClan on the MasterMessage object, not to this
		// view.
		MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Get("[FF8401]解散战队[-]&所有战队成员的贡献度会清空，请慎重考虑！"), MasterMessage.Instance.gameObject, "SendDismissClan");
	}

	protected override IEnumerator InitDisplay()
	{
		// Waits one frame before reading member data.
		yield return null;
		
		// Draws from the cached member map when it exists; otherwise requests the list from the
		// server rather than showing an empty list.
		XMap<long, System.ValueType> dictMember = CurrentClan[(int)FightTeamDataType.MemberInfo] as XMap<long, System.ValueType>;
		if(dictMember != null)
		{
			UpdateDisplay(dictMember);
		}
		else
		{
			ClanEventSender.Sender.SendClanListMember();
		}
	}
	
	void PrepareList(XMap<long, System.ValueType> dict)
	{
		// The list is built inside the load callback, so the row prefab is available before
		// InitList instantiates it.
		AssetBundleLoader.LoadPrefab("DynamicPrefabs/UIUnit/ClanMemberDEntry", delegate (GameObject go)
		{
			InitList(dict);
		});
	}
	
	void InitList(XMap<long, System.ValueType> dict)
	{
		int index = 0;
		// In the first pass, pooled rows are reused in order, and new rows are created and pooled
		// only when the pool is shorter than the map. E.g. 5 pooled rows and 3 members reuse rows
		// 0-2 and hide rows 3-4.
		foreach(CMD_G_FightTeamMember member in dict.Values)
		{
			ClanMemberDEntry entry = null;
			if(index < listEntry.Count)
			{
				entry = listEntry[index];
				entry.gameObject.SetActive(true);
			}
			else
			{
				GameObject goEntry = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/ClanMemberDEntry", pnClip.gameObject);
				entry = goEntry.GetComponent<ClanMemberDEntry>();
				// New rows get UIDragPanelContents, so dragging on a row scrolls pnClip's
				// draggable panel.
				entry.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = pnClip.GetComponent<UIDraggablePanel>();
				listEntry.Add(entry);
			}
			entry.Init(CurrentClan, member);
			index++;
		}
		for(int i=index; i<listEntry.Count; i++)
		{
			listEntry[i].gameObject.SetActive(false);
		}

		//可用战斗占front
		int deployed = 0;
		// Two layout passes run over the active rows: rows where GetStatus(1, iStatus) is true are
		// stacked first, then the rest, each one row height lower. E.g. statuses true, false, true
		// put row 0 at 0, row 2 at -Size.y and row 1 at -2*Size.y.
		for(int i=0; i<index; i++)
		{
			CMD_G_FightTeamMember member = listEntry[i].getData();

			if(ClientData.GetStatus(1 , member.iStatus) == true)
			{
				listEntry[i].transform.localPosition = new Vector3(0f, (-deployed) * ClanMemberDEntry.Size.y, 0f);
				++deployed;
			}
		}

		//不可上战斗占front
		for(int i=0; i<index; i++)
		{
			CMD_G_FightTeamMember member = listEntry[i].getData();

			if(ClientData.GetStatus(1 , member.iStatus) == false)
			{
				listEntry[i].transform.localPosition = new Vector3(0f, (-deployed) * ClanMemberDEntry.Size.y, 0f);
				++deployed;
			}
		}
	}
	
	public override void UpdateDisplay(object obj)
	{
		CalcStatus();

		// Only a null call toggles the buttons: leaders get the collider and the normal sprite,
		// and others lose the collider and show the grey sprite.
		if(obj == null)
		{
			UIImageButton[] btns = new UIImageButton[]{ btnInvite, btnRecruit, btnRequests, btnAnnounce, btnDismiss};
			foreach(UIImageButton btn in btns)
			{
				if(IsClanLeader)
				{
					btn.GetComponent<BoxCollider>().enabled = true;
					btn.target.spriteName = btn.normalSprite;
				}
				else
				{
					btn.GetComponent<BoxCollider>().enabled = false;
					btn.target.spriteName = "bt_hui";
				}
			}
		}
		
		// Any argument that is not a member map skips the list rebuild.
		XMap<long, System.ValueType> dictMember = obj as XMap<long, System.ValueType>;
		if(dictMember != null)
		{
			PrepareList(dictMember);
		}
	}
	
	public void UpdateDialog()
	{
		CalcStatus();
		
		// Refreshes the dialog currently open under pnDlg, if there is one.
		BaseDlg dlg = pnDlg.GetComponentInChildren<BaseDlg>();
		if(dlg)
		{
			dlg.UpdateDisplay();
		}
	}
	
	public void CloseDialog()
	{
		BaseDlg dlg = pnDlg.GetComponentInChildren<BaseDlg>();
		if(dlg)
		{
			// Closes the open dialog through its OnClose message instead of destroying it here.
			dlg.gameObject.SendMessage("OnClose");
		}
	}
}
