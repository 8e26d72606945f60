/*
 * One login-gift row that lists the rewards for one activity as icons and colours its button by
 * claim state. Ready receives the activity data, looks up its reward record and places one icon
 * per non-empty resource and item entry in a single row. The button click sends the claim request
 * only in the completed state and shows a toast for every other known state.
 */
using UnityEngine;

public class LoginGitfPackageItem : MonoBehaviour {
    private ActivitiesData loginGiftPackageInfo = null;
    
    public UIGrid grid;
    public UILabel label_btn;
    public UISprite sp_btn;
    public UILabel lb_day;

    public void Ready(object param)
    {
        // Shared by both loops, so item icons continue the row after the resource icons.
        int i = 0;
        GameObject prefab = AssetBundleLoader.GetPrefab("DynamicPrefabs/UIUnit/IconEntry");
        loginGiftPackageInfo = (ActivitiesData)param;
        // The click handler is registered before the null-prefab return, so the button still works
        // without icons.
        GlobalMethod.RegistObjectMessage(sp_btn.gameObject, gameObject, "OnButtonClick");

        int rewardID = loginGiftPackageInfo.GetData().iRewardID;
        // The reward record is looked up by the activity's reward ID in the global player data.
        CMD_G_ActiveRewardUpdate reward = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>((int)NLibGlobal.SensesNodeType.E_SensesNode_ActiveReward, rewardID);

        if (prefab == null)
        {
            Debug.Log("item is NULL!" );
            return;
        }

        for (int j = 0; j < reward.aResID.Length; j++)
        {
            // Slots with ID 0 or a count of zero or less are skipped; the count array is indexed
            // with the ID array's bounds.
            if (reward.aResID[j] !=0 && reward.aResNum[j] > 0)
            {
               IconEntry icon = IconEntry.CreatePooled(grid.gameObject, prefab,
                        new G_Resource() { iID = reward.aResID[j], iCount = reward.aResNum[j] });
               // Each placed icon sits 68 units right of the previous one. For example, two
               // resources and one item land at x = 0, 68 and 136.
               icon.cachedTransform.localPosition = new Vector3(68f * i++, 0f, 0f);
            }
        }

        for (int j = 0; j < reward.aItemID.Length; j++)
        {
            if (reward.aItemID[j] != 0 && reward.aItemNum[j] > 0)
            {
                IconEntry icon = IconEntry.CreatePooled(grid.gameObject, prefab,
                        new CMD_G_ItemData() { iID = reward.aItemID[j], iCount = reward.aItemNum[j] });
                icon.cachedTransform.localPosition = new Vector3(68f * i++, 0f, 0f);
            }
        }

        int state = loginGiftPackageInfo.GetCompeleteState();
        // The label colour tag and the button sprite are chosen together for each state; an
        // unknown state only logs and leaves both unchanged.
        switch (state)
        {
            case (int)ENUM_ActiveStatus.ACTIVE_NOT_FINISHED:
                label_btn.text = "[6c0000]" + UILabelEx.Get("不可领") + "[-]";
                sp_btn.spriteName = "bt_hong";
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_COMPLETED:
                label_btn.text = "[0f6c00]" + UILabelEx.Get("可领取") + "[-]";
                sp_btn.spriteName = "bt_lv";
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_RECEVED:
                label_btn.text = "[ffffff]" + UILabelEx.Get("已领取") + "[-]";
                sp_btn.spriteName = "bt_hui";
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_PASS:
                label_btn.text = "[ffffff]" + UILabelEx.Get("已过时") + "[-]";
                sp_btn.spriteName = "bt_hui";
                break;
            default:
                Debug.LogError("Unknow CompleteState about LoginGiftPackage!!");
                break;
        }
    }

    public void OnButtonClick() {
        // The state is read again at click time, so a refresh of the data after Ready is honoured.
        int state = loginGiftPackageInfo.GetCompeleteState();

        switch(state){
            case (int)ENUM_ActiveStatus.ACTIVE_NOT_FINISHED:
                Toast.Show(UILabelEx.Get("别太贪心，还不可以领取哦！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_COMPLETED:
                ActivitiesNetMsg.SendActiveRequest(loginGiftPackageInfo.GetID());
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_RECEVED:
                Toast.Show(UILabelEx.Get("别太贪心，已领取过咯！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            case (int)ENUM_ActiveStatus.ACTIVE_PASS:
                Toast.Show(UILabelEx.Get("不好意思，已经过期咯！"), null, "DynamicPrefabs/UIToast/Toast");
                break;
            default:
                Debug.LogError("Unknow CompleteState about LoginGiftPackage with ButtonClick!!");
                break;
        }

    }

}
