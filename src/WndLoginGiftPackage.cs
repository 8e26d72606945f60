/*
 * Lists login-gift activities in a grid, one item per activity, ordered by ID and labelled by day
 * number. When an update for an activity arrives, its item's button is marked as claimed.
 * InitDisplay loads the items and keys them by activity ID so UpdateDisplay can find them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WndLoginGiftPackage : MasterWnd {

	public const string WIN_PATH = "WndLoginGiftPackage";
	public UIGrid grid;
	public UILabel lbTitle;
	public UILabel lbTips;

	List<int> activityIDList = new List<int>();
	List<object> dataList = new List<object>();

	XMap<int, LoginGitfPackageItem> loginGiftPackageItemList = new XMap<int, LoginGitfPackageItem>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void Create()
	{
		Create (WIN_PATH);
	}

	protected override IEnumerator InitDisplay ()
	{
		yield return 1;
		dataList.Clear ();
		ActivitiesData.GetDataByType ((int)ActivitiesData.E_Activty_Type.eLoginGift1, dataList);
		if (dataList.Count > 0)
		{
			// The title and tips come from the first activity returned, before sorting.
			InitTtitleAndTips (dataList[0]);
			foreach (ActivitiesData activity in dataList)
			{
				activityIDList.Add (activity.GetID ());
			}
			// Sorting by ID sets the day order: the item at position i is labelled day i + 1.
			activityIDList.Sort ();

		}
		AssetBundleLoader.GetPrefab("DynamicPrefabs/LoginGitfPackageItem");
		for(int i = 0;i < activityIDList.Count;i++)
		{
			// The callback may run after the loop ends, so it reads its own copy of i.
			int index = i;
			AssetBundleLoader.AddChild(grid.gameObject,"DynamicPrefabs/LoginGitfPackageItem",ActivitiesData.GetByID(activityIDList[i]),(GameObject go) => {
				LoginGitfPackageItem item = go.GetComponent<LoginGitfPackageItem>();
				item.lb_day.text = UILabelEx.Format("第{0}天", index + 1);
				// An item whose load callback has not run yet is not in the map.
				loginGiftPackageItemList.Add(activityIDList[index],item);
			} );
		}
		grid.Reposition ();


	}
	void InitTtitleAndTips(object data)
	{
		G_ActiveEventData iaed = ((ActivitiesData)data).GetData ();
		lbTitle.text = Converter.Bytes2String (iaed.cDescript1);
		lbTips.text = Converter.Bytes2String (iaed.cDescript2);

	}

	public override void UpdateDisplay (object obj)
	{
		// The cast needs obj to be a CMD_G_ActiveEventDataUpdate, and the activity ID must already
		// be in the map.
		CMD_G_ActiveEventDataUpdate data = (CMD_G_ActiveEventDataUpdate)obj;
		LoginGitfPackageItem markItem = loginGiftPackageItemList[data.iActiveID];

		markItem.label_btn.text = "[ffffff]已领取[-]";
		markItem.sp_btn.spriteName = "bt_hui";
	}

	public override void OnButtonExit (GameObject go)
	{
		// A non-null go also dequeues the next popup before the window closes.
		if (go)
		{
			PopupWnd.Dequeue();
		}
		
		base.OnButtonExit (go);
	}

}
